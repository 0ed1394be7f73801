/*
 * Applies the same character check as ValidateCharactersAttribute, but through
 * ValidateEnumeratedArgumentsAttribute, which calls ValidateElement for each element of a
 * collection argument, so one bad element fails the whole parameter.
 */
using System;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValidateCharactersEnumeratedAttribute : ValidateEnumeratedArgumentsAttribute
    {
        public ValidateCharactersEnumeratedAttribute(string invalidCharacters)
        {
            InvalidCharacters = invalidCharacters;
        }

        private string InvalidCharacters { get; set; }

        protected override void ValidateElement(object arguments)
        {
            // A null element is accepted; the other elements are still checked.
            if (arguments == null)
            {
                return;
            }

            if (!(arguments is string stringArgument))
            {
                throw new ParameterBindingException("ValidateCharactersEnumeratedAttribute: unsupported argument type.");
            }

            // For example, with ";," the element "a;b" matches at index 1 and throws.
            if (stringArgument.IndexOfAny(InvalidCharacters.ToCharArray()) >= 0)
            {
                throw new ParameterBindingException("The string contains illegal characters. The following characters are invalid:" + InvalidCharacters);
            }
        }
    }
}
