using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// This attribute is to expose the type of authentication provider to the UI
    /// This allow for isolated AuthProviders that are swapped in and out as needed
    /// By using this attribute the Authentication Core doesn't need to know about any providers other than the interface
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [ExcludeFromCodeCoverage]
    public sealed class AuthProviderAttribute : Attribute
    {
        /// <summary>
        /// Stored unchanged, with no null or empty check; AttributeUsage leaves AllowMultiple
        /// false, so a class carries only one provider name.
        /// </summary>
        public AuthProviderAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
