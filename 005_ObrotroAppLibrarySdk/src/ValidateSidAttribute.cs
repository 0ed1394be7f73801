#region Namespaces

using System;
using System.Management.Automation;
using System.Security.Principal;

#endregion

namespace Obrotro.AppLibrary.Sdk
{
    /// <summary>
    /// This attribute is used in addition to an existing ValidatePattern attribute so that we can display a friendlier
    /// message to the user if they have supplied a poorly formatted SID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    internal sealed class ValidateSidAttribute : ValidateArgumentsAttribute
    {
        /// <summary>
        /// Validate the supplied SID by attempting to convert it to a .NET SecurityIdentifier object.
        /// </summary>
        /// <param name="arguments">The SID to validate</param>
        /// <param name="intrinsics">PowerShell engine intrinsics</param>
        protected override void Validate(object arguments, EngineIntrinsics intrinsics)
        {
            // A null argument passes here; whether null is allowed is left to other binding rules.
            if (arguments == null)
            {
                return;
            }

            string sid = arguments as string;
            // Non-string values are rejected rather than converted, so only string parameters can
            // carry this attribute.
            if (sid == null)
            {
                throw new ParameterBindingException("ValidateSidAttribute: unsupported argument type.");
            }

            try
            {
                // Construction alone is the check; the object is kept alive only so the call is
                // not treated as unused.
                GC.KeepAlive(new SecurityIdentifier(sid));
            }
            catch (ArgumentException e)
            {
                // Keeping the original exception as the inner one preserves the exact parse
                // failure.
                throw new ParameterBindingException("ValidateSidAttribute: not a valid SID.", e);
            }
        }
    }
}
