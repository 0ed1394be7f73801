/*
 * Property attribute with flags that allow leading or trailing whitespace; both default to false.
 */
using System;

namespace Obrotro.VdaUpdateService.DataModel
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SdkValidateWhiteSpaceAttribute : Attribute
    {
        public bool AllowLeading { get; set; }
        public bool AllowTrailing { get; set; }
    }
}
