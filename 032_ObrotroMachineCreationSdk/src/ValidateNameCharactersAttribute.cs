/*
 * Validates a PowerShell parameter bound to a hashtable by checking the text of each key against
 * the forbidden characters given to the constructor. The override walks the keys and passes each
 * to the private overload, which throws ParameterBindingException at the first key containing any
 * of them.
 */
namespace Obrotro.MachineCreation.Sdk
{
    using System;
    using System.Collections;
    using System.Management.Automation;

    /// <summary>
    /// Rejects hashtable keys that contain any of the given invalid characters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    internal sealed class ValidateNameCharactersAttribute : ValidateArgumentsAttribute
    {
        public ValidateNameCharactersAttribute(string invalidCharacters)
        {
            this.InvalidCharacters = invalidCharacters;
        }

        private string InvalidCharacters { get; set; }

        protected override void Validate(object arguments, EngineIntrinsics engineIntrinsics)
        {
            if (arguments == null)
            {
                throw new ParameterBindingException("ValidateCharactersAttribute: arguments");
            }

            // The bound value must be a Hashtable; any other type makes this cast throw.
            Hashtable table = (Hashtable)arguments;
            foreach (object key in table.Keys)
            {
                // Keys go through ToString, so a non-string key is checked by its text form.
                this.Validate(key.ToString());
            }
        }

        private void Validate(object argument)
        {
            if (argument == null)
            {
                return;
            }

            string name = argument as string;
            if (name == null)
            {
                throw new ParameterBindingException("ValidateCharactersAttribute: unsupported argument type.");
            }

            // One forbidden character anywhere rejects the name; with "/:" the key "a:b" fails
            // because IndexOfAny returns 1.
            if (name.IndexOfAny(this.InvalidCharacters.ToCharArray()) >= 0)
            {
                throw new ParameterBindingException("The string contains illegal characters. The following characters are invalid:" + this.InvalidCharacters);
            }
        }
    }
}
