#pragma warning disable SA1403 // File may only contain a single namespace

namespace System.Runtime.CompilerServices
{
    using System;

    /// <summary>
    /// Copied from Roslyn to emit the same attribute in modules and assemblies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// The version of the ref safety rules.
        /// </summary>
        public readonly int Version;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefSafetyRulesAttribute"/> class.
        /// </summary>
        /// <param name="version">The value of the version.</param>
        public RefSafetyRulesAttribute(int version) => this.Version = version;
    }
}
