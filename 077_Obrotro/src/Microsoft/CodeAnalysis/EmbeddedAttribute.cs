namespace Microsoft.CodeAnalysis
{
    using System;

#pragma warning disable SA1403 // File may only contain a single namespace
    /// <summary>
    /// This is a copy paste from Nullable.
    /// </summary>
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
    internal sealed class EmbeddedAttribute : Attribute
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
    {
    }

#pragma warning restore SA1403 // File may only contain a single namespace
}
