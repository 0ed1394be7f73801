/*
 * Property attribute, allowed once per property, listing validation switches and their bounds;
 * every switch starts false and every value starts null.
 */
namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkSettableAttribute : Attribute
    {
        public bool SuppressOnNew { get; set; }
        public bool AllowNull { get; set; }
        public bool ValidateNotNull { get; set; }
        public bool ValidateNotNullOrEmpty { get; set; }
        public bool ValidateCharacters { get; set; }
        public bool ValidateRange { get; set; }
        public bool ValidateLength { get; set; }
        public bool ValidateLengthAllowNull { get; set; }
        /// <summary>
        /// Typed as object so any constant valid in an attribute can serve as a bound. Nothing here
        /// checks that MinRange is below MaxRange or that both have the same type.
        /// </summary>
        public object MaxRange { get; set; }

        public object MinRange { get; set; }

        public string InvalidCharacters { get; set; }
    }
}
