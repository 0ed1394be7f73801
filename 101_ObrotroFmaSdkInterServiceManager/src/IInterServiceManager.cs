using System.Net;
using System.ServiceModel.Channels;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.SharedTypes;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;

namespace Obrotro.Fma.Sdk.InterServiceManager;

/// <summary>
/// Central contract for discovering peers, tracking failures and deciding caller trust; zone and
/// edge server lookups come from IZoneAndEdgeServer.
/// </summary>
public interface IInterServiceManager : IZoneAndEdgeServer, IDisposable
{
    IAuthenticationProfile AuthenticationProfile { get; }

    bool IsInitialServiceDiscoveryDone { get; }

    InterServiceManagerHost InterServiceManagerHost { get; }

    Guid ServiceGroupUid { get; }

    /// <summary>
    ///     Specifies the period between service discovery refreshes. Also used as the period during which a peer service must
    ///     be left in the <see cref="ServiceState.Failed" /> state since a failure.
    /// </summary>
    TimeSpan RefreshPeriod { get; set; }

    /// <summary>
    ///     Specifies the duration of the suspension when an inter-service request fails.
    /// </summary>
    TimeSpan SuspensionDuration { get; set; }

    IEnumerable<ServiceInstance> RegisteredServiceInstances { get; }

    IEnumerable<IPAddress> SiteIPAddresses { get; }

    IFmaLog Logger { get; }

    /// <summary>
    ///     Determines if the calling service is trusted given its service account SID
    /// </summary>
    Func<bool> IsThisServiceTrusted { get; }

    IServiceDiscovery ServiceDiscovery { get; }

    Guid VirtualSiteId { get; }

    /// <summary>
    /// Header carrying VirtualSiteId, for attaching to outgoing calls.
    /// </summary>
    MessageHeader VirtualSiteIdHeader { get; }

    InterServiceManagerType IsmType { get; }

    SdkBinding SdkBinding { get; }

    /// <summary>
    /// Callers that depend on initialization may throw InitializationException while this is false.
    /// </summary>
    bool Initialized { get; }

    /// <summary>
    ///     Initializes the inter-service manager.
    /// </summary>
    /// <param name="serviceGroupUid">The uid identifying the service group of the service using the ISM.</param>
    /// <param name="serviceDiscovery">The service discovery object to use to obtain service instance objects.</param>
    void Initialize(Guid serviceGroupUid, IServiceDiscovery serviceDiscovery);

    /// <summary>
    ///     Resets the inter-service manager. Use when service discovery has changed (i.e. new Virtual Site). The inter-service manager must be initialized first.
    /// </summary>
    /// <param name="serviceDiscovery">The service discovery object to use to obtain service instance objects.</param>
    IEnumerable<ServiceInstance> Reset(IServiceDiscovery serviceDiscovery);

    /// <summary>
    ///     Terminates the inter-service manager.
    /// </summary>
    void Terminate();

    /// <summary>
    ///     Forces a cache refresh
    /// </summary>
    void RefreshCache();

    /// <summary>
    ///     Retrieves service instances from the CS
    /// </summary>
    IEnumerable<ServiceInstance> RetrieveCsServiceInstances();

    /// <summary>
    ///     Retrieves the IP addresses on network adapters on the machine running the CS
    /// </summary>
    /// <returns>an enumeration of IP addresses</returns>
    IEnumerable<IPAddress> RetrieveSiteIPAddresses();

    /// <summary>
    ///     Determines if the account is trusted based on the supplied service SID
    /// </summary>
    /// <param name="callerSid">the SID for the account to test</param>
    /// <returns>true if the SID is trusted, false otherwise</returns>
    bool IsServiceTrusted(string callerSid);

    /// <summary>
    ///     Determines if the requesting service, given its service SID, is a supported peer service
    /// </summary>
    /// <param name="callerSid">the SID for the account to test</param>
    /// <returns>true if the SID is trusted, false otherwise</returns>
    bool IsPeerServiceTrusted(string callerSid);

    /// <summary>
    ///     Determines if the requesting service, given its service SID, is a trusted inter-intra service
    /// </summary>
    /// <param name="callerSid">the SID for the account to test</param>
    /// <returns>true if the SID is trusted, false otherwise</returns>
    bool IsInterServiceTrusted(string callerSid);

    /// <summary>
    ///     Determines if this machine is registered. Note: the initialization has to occur first and completed.
    /// </summary>
    /// <returns>true if the machine is registered, false otherwise</returns>
    /// <exception cref="InitializationException">if the initialization has not occurred</exception>
    bool IsThisMachineRegistered();

    /// <summary>
    /// Major version bounds are passed as a minimum and a maximum together.
    /// </summary>
    IWcfClientBase<T> GetClient<T>(
      string serviceTypeName,
      string interfaceType,
      int minMajorVersion,
      int maxMajorVersion) where T : class;

    /// <summary>
    /// Returns cached wrappers, so failure state is visible to the caller.
    /// </summary>
    IEnumerable<CachedServiceInstance> GetPeerServiceInstances(ServiceFamily serviceFamily);

    /// <summary>
    /// Without the already tried set, repeated calls may return an instance that has already failed
    /// during this request.
    /// </summary>
    [Obsolete("Should prefer to supply a collection of already tried instances")]
    CachedServiceInstance GetPreferredServiceInstance(ServiceFamily serviceFamily);

    /// <summary>
    /// alreadyTriedInstances lets retries move to a different instance instead of cycling back to
    /// one already attempted.
    /// </summary>
    CachedServiceInstance GetPreferredServiceInstance(
      ServiceFamily serviceFamily,
      IReadOnlyCollection<ServiceInstance> alreadyTriedInstances);
}
