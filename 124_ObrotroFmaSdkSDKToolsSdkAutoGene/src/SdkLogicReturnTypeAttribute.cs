/*
 * Empty marker attribute for classes; AllowMultiple lets it be repeated on one class.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkLogicReturnTypeAttribute : Attribute
    {
    }
}
