/*
 * Attribute allowed only on properties to flag whitespace checks; AllowLeading and AllowTrailing
 * default to false and are set as named arguments.
 */
using System;

namespace Obrotro.DelegatedAdmin.DataModel
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SdkValidateWhiteSpaceAttribute : Attribute
    {
        public SdkValidateWhiteSpaceAttribute()
        {
        }

        public bool AllowLeading { get; set; }

        public bool AllowTrailing { get; set; }
    }
}
