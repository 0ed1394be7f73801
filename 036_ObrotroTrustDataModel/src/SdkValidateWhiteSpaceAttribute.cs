/*
 * Property attribute with two flags that say whether leading or trailing whitespace is allowed.
 */
namespace Obrotro.Trust.DataModel
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SdkValidateWhiteSpaceAttribute : Attribute
    {
        public bool AllowLeading { get; set; }

        public bool AllowTrailing { get; set; }

    }
}
