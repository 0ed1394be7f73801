/*
 * Empty marker attribute for methods, allowed once per method and declared with Inherited set to
 * true.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class SdkOperationIsReadOnlyAttribute : Attribute
    {
    }
}
