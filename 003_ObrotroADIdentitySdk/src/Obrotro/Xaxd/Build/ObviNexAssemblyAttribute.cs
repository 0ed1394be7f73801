using System;

namespace Obrotro.Xaxd.Build
{
    /// <summary>
    /// Marker attribute applied to an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ObviNexAssemblyAttribute : Attribute
    {
    }
}
