using System;

namespace Obrotro.Xaxd.Utils.Serialization
{
    /// <summary>
    /// Marks a string property whose value a store writes to JSON in protected (encrypted) form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class JsonEncryptAttribute : Attribute
    {
    }
}
