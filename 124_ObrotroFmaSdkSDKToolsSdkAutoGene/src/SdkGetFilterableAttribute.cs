/*
 * Property attribute, allowed once per property. GlobbingSupported is nullable, so an unset value
 * reads null, which stays distinct from an explicit false.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkGetFilterableAttribute : Attribute
    {
        public bool? GlobbingSupported { get; set; }
        public string ElementGetter { get; set; }
    }
}
