/*
 * Repeatable property attribute. Each instance gives a ParameterSet name and a pipeline-input flag
 * that defaults to false.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class SdkOptionalForNewAttribute : Attribute
    {
        public bool AllowValueFromPipeline { get; set; }
        public string ParameterSet { get; set; }
    }
}
