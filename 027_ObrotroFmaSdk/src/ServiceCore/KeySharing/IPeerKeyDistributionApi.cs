#nullable enable

using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCommon.KeySharing;

namespace Obrotro.Fma.Sdk.ServiceCore.KeySharing;

/// <summary>
/// The interface that a peer service exposes for peer key sharing.
/// </summary>
[ServiceContract]
public interface IPeerKeyDistributionApi
{
    /// <summary>
    /// Returns the byte representation of the key with the given identifier.
    /// <param name="keyId">the identifier of the key</param>
    /// </summary>
    [OperationContract]
    [PeerServiceOperation]
    byte[] GetKey(Guid keyId);

    /// <summary>
    /// Returns the identifiers of the keys shared among the peer services.
    /// </summary>
    [OperationContract]
    [PeerServiceOperation]
    Guid[] GetKeyIds();
}
