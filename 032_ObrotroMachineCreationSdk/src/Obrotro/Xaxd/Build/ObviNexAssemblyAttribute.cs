using System;

namespace Obrotro.Xaxd.Build
{
    /// <summary>
    /// Marks an assembly as a cloud assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ObviNexAssemblyAttribute : Attribute
    {
    }
}
