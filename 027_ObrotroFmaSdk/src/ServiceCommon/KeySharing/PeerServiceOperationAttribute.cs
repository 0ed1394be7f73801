#nullable enable

using System;

namespace Obrotro.Fma.Sdk.ServiceCommon.KeySharing;

/// <summary>
/// Identifies a method of a peer service that is in scope of key sharing.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class PeerServiceOperationAttribute : Attribute
{
    /// <summary>
    /// Takes no arguments, so applying the attribute only marks a method; it carries no settings.
    /// </summary>
    public PeerServiceOperationAttribute()
    {
    }
}
