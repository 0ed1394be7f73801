/*
 * Marker attribute, usable only on assemblies, that carries no data or behavior.
 */
using System;


namespace Obrotro.Xaxd.Build
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ObviNexAssemblyAttribute : Attribute
    {
        public ObviNexAssemblyAttribute()
        {
        }
    }
}
