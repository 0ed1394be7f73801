/*
 * Empty, sealed marker attribute, internal to this assembly, that marks itself.
 */
using System;

namespace Microsoft.CodeAnalysis
{
    [Embedded]
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
