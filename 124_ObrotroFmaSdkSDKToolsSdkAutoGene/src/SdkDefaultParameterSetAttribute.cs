/*
 * Repeatable class attribute that pairs a parameter set name with an SdkOperation, so one class
 * can carry several such pairs.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkDefaultParameterSetAttribute : Attribute
    {
        public
            string ParameterSet
        {
            get; set;
        }
        public
            SdkOperation Operation
        {
            get; set;
        }
    }
}
