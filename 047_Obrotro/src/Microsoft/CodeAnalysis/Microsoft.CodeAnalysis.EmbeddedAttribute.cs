/*
 * Declares an empty, sealed, internal attribute that carries no data or behavior.
 */
namespace Microsoft.CodeAnalysis
{
    using System;

    /// <summary>
    /// Without AttributeUsage, it can be applied to any target, at most once each.
    /// </summary>
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
