/*
 * Repeatable method attribute holding one Qualifiers string per instance.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class SdkOperationQualifierAttribute : Attribute
    {
        public string Qualifiers { get; set; }
    }
}
