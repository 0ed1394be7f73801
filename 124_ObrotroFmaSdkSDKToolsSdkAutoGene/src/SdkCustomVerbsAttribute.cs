/*
 * Empty marker attribute for interfaces, allowed once per interface and declared with Inherited
 * set to true.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public sealed class SdkCustomVerbsAttribute : Attribute
    {
    }
}
