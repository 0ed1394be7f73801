/*
 * Defines an empty marker attribute that can only be applied to assemblies.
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
