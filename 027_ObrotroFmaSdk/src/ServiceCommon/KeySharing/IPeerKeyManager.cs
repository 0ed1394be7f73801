#nullable enable

using System;

namespace Obrotro.Fma.Sdk.ServiceCommon.KeySharing;

/// <summary>
/// Defines an interface for managing peer keys shared between peer control plane services.
/// </summary>
public interface IPeerKeyManager : IDisposable
{
    /// <summary>
    /// Prepares the manager before use; comes before CheckForPeerKeys, and Dispose ends its
    /// lifetime.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Acquires keys from peer services and updates own keys.
    /// </summary>
    void CheckForPeerKeys();
}
