/*
 * Holds one Snippet string for a method, allowed once per method.
 */
using System;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OperationPreconditionAttribute : Attribute
    {
        public string Snippet { get; set; }
    }
}
