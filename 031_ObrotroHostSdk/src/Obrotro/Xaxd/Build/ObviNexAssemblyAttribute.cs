/*
 * Marker attribute with no members that can be applied only to assemblies.
 */
namespace Obrotro.Xaxd.Build
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ObviNexAssemblyAttribute : Attribute
    {
        public ObviNexAssemblyAttribute()
        {
        }
    }
}
