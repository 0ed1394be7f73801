/*
 * Empty marker attribute for enums, allowed at most once per enum.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class SdkStatusCodeAttribute : Attribute
    {
    }
}
