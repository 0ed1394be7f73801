/*
 * Property marker, allowed once per property. Kind defaults to User, the first SdkSidKind member.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkSidAttribute : Attribute
    {
        public
            SdkSidKind Kind
        {
            get; set;
        }
    }
}
