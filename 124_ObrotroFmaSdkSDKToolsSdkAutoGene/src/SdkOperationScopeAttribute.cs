/*
 * Repeatable method attribute naming one admin scope Type per instance.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class SdkOperationScopeAttribute : Attribute
    {
        public Type AdminScope { get; set; }
    }
}
