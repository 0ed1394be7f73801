/*
 * Empty marker attribute allowed once per property.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkTestNameAvailableAttribute : Attribute
    {
    }
}
