using System.ServiceModel;
using Obrotro.Fma.Sdk.InterServiceManager.SharedTypes;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.InterServiceManager.Types;

/// <summary>
/// WCF contract of the configuration service that the manager queries for registrations, accounts
/// and topology.
/// </summary>
[ServiceContract]
public interface IConfigurationServiceApi
{
    [OperationContract]
    ServiceInstance[] GetRegisteredServiceConnections(
        string serviceGroupName,
        string serviceType,
        string binding,
        string interfaceType,
        int? version);

    [OperationContract]
    Guid GetServiceGroupUid();

    [OperationContract]
    string[] GetInterServiceAccountSids();

    /// <summary>
    ///     Get the list of account sids allowed to communicate as part of a virtual delivery site. This includes the inter
    ///     service and peer service account sids.
    /// </summary>
    [OperationContract]
    string[] GetPeerServiceAccountSids();

    [OperationContract]
    Zone[] GetZones();

    [OperationContract]
    EdgeServer[] GetEdgeServers();
}
