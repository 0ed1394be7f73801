/*
 * Repeatable property attribute carrying one ParameterSet name per instance, so one property can
 * name several sets.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class SdkIncludeForNewAttribute : Attribute
    {
        public string ParameterSet { get; set; }
    }
}
