using System;
using System.Diagnostics.CodeAnalysis;

#if NETCOREAPP
using System.Net.Http;
#else
#endif

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// <para>Indicates that the compiler can emit a reference to the compiler-generated type in referencing assemblies and modules. Can only be applied to types.</para>
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;
        public RefSafetyRulesAttribute(int version)
        {
            this.Version = version;
        }
    }
}
