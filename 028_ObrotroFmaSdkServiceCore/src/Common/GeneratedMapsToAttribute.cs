/*
 * Tags a method with one Mapped string, allowed once per method.
 */
using System;
namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class GeneratedMapsToAttribute : Attribute
    {
        public string Mapped { get; set; }
    }
}
