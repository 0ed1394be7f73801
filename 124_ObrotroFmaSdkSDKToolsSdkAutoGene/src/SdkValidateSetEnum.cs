/*
 * Property attribute whose constructor stores a Type in the get-only Enum property.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkValidateSetEnum : Attribute
    {
        /// <summary>
        /// The argument is not checked, so a Type that is not an enum, or null, is stored as given.
        /// </summary>
        public SdkValidateSetEnum(Type enumType)
        {
            Enum = enumType;
        }

        public Type Enum { get; }
    }
}
