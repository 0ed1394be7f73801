/*
 * Empty marker attribute for enums; AllowMultiple is left at its default of false.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class SdkPreserveValuesAttribute : Attribute
    {
    }
}
