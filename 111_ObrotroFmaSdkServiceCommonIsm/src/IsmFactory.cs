using System;
using System.Collections.Generic;
using System.Net;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.ServiceCommon.Ism;

/// <summary>
/// Provides helper methods to create ISM objects and related objects
/// </summary>
public static class IsmFactory
{
    /// <summary>
    /// Creates an instance of a service discovery object.
    /// </summary>
    /// <param name="log">fma logger</param>
    /// <param name="sid">service sid</param>
    /// <param name="virtualSiteId">virtual site id</param>
    public static IInterServiceManager Create(IFmaLog log, string sid, Guid virtualSiteId)
    {
        // Settings are read again for each argument, so a settings change between reads could mix
        // values; all timing values are in seconds.
        return Create(
            log,
            sid,
            IsmSettings.Get().IsmType,
            virtualSiteId,
            IsmSettings.Get().RefreshPeriodSeconds,
            IsmSettings.Get().InitialRefreshPeriodSeconds,
            IsmSettings.Get().SuspensionDurationSeconds,
            IsmSettings.Get().InitialSuspensionDurationSeconds,
            IsmSettings.Get().InitialRefreshDurationSeconds);
    }

    /// <summary>
    /// Creates an instance of a service discovery object.
    /// </summary>
    /// <param name="log">fma logger</param>
    /// <param name="sid">service sid</param>
    /// <param name="ismType">ism flavor - legacy or cloud trust</param>
    /// <param name="virtualSiteId">virtual site id</param>
    /// <param name="cacheRefreshSeconds">ism cache refresh interval in seconds</param>
    /// <param name="initialCacheRefreshSeconds">ism initial cache refresh interval in seconds</param>
    /// <param name="suspensionDurationSeconds">ism configuration call suspension duration</param>
    /// <param name="initialSuspensionDurationSeconds">ism initial configuration call suspension duration</param>
    /// <param name="initialRefreshDuration">Initial ism call initial refresh time period when ism does not have the data (seconds)</param>
    public static IInterServiceManager Create(
        IFmaLog log,
        string sid,
        InterServiceManagerType ismType,
        Guid virtualSiteId,
        int cacheRefreshSeconds,
        int initialCacheRefreshSeconds,
        int suspensionDurationSeconds,
        int initialSuspensionDurationSeconds,
        int initialRefreshDuration)
    {
        // The second host argument (isRunningInContainer) is true only for the in-container hosting
        // modes, and it only takes effect in the cloud branch below.
        var mrClone = ServiceSettings.Instance.ServiceHostingMode == ServiceHostingMode.ConsoleInContainer || ServiceSettings.Instance.ServiceHostingMode == ServiceHostingMode.WindowsServiceInContainer;

        // On premises the host never carries the hosting flag or a host address, whatever the
        // hosting mode is.
        var ismHost = FmaEnv.IsCloud ? new InterServiceManagerHost(Dns.GetHostName(), mrClone, ServiceSettings.Instance.HostAddress) : new InterServiceManagerHost(Dns.GetHostName(), false, null);

        IInterServiceManager ism;
        switch (ismType)
        {
            // Cloud trust also takes the cloud trust profile and service sid from settings, plus
            // an initial refresh duration that the legacy kind never receives.
            case InterServiceManagerType.IsmCloudTrust:
            {
                log.TraceMsg("IsmFactory.Create: Creating IsmCloudTrust for Virtual site id: {0}", virtualSiteId);
                ism = new InterServiceManagerCloudTrust(
                    sid,
                    log,
                    virtualSiteId,
                    ObviNexTrustSettings.Get().Profile,
                    ObviNexTrustSettings.Get().ServiceSid,
                    ismHost,
                    TimeSpan.FromSeconds(cacheRefreshSeconds),
                    TimeSpan.FromSeconds(initialCacheRefreshSeconds),
                    TimeSpan.FromSeconds(suspensionDurationSeconds),
                    TimeSpan.FromSeconds(initialSuspensionDurationSeconds),
                    TimeSpan.FromSeconds(initialRefreshDuration));
                break;
            }

            // Any unrecognised type value falls through to the legacy manager, so a bad setting
            // still yields a working manager rather than an exception.
            case InterServiceManagerType.IsmLegacy:
            default:
            {
                // default - legacy
                log.TraceMsg("IsmFactory.Create: Creating ISM legacy for Virtual site id: {0}", virtualSiteId);
                // The legacy manager ignores initialRefreshDuration; changing that argument has no
                // effect on this path.
                ism = new InterServiceManager.InterServiceManager(
                    sid,
                    log,
                    virtualSiteId,
                    ismHost,
                    TimeSpan.FromSeconds(cacheRefreshSeconds),
                    TimeSpan.FromSeconds(initialCacheRefreshSeconds),
                    TimeSpan.FromSeconds(suspensionDurationSeconds),
                    TimeSpan.FromSeconds(initialSuspensionDurationSeconds));
                break;
            }
        }

        // This uses the static logger rather than the given log, so the message is written even if
        // the caller's log is scoped differently.
        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IsmFactory.Create: {0} created", ism.IsmType.ToString());
        return ism;
    }

    /// <summary>
    /// Initialization of Inter service manager
    /// </summary>
    /// <param name="ism">fma inter service manager object to initialize</param>
    /// <param name="serviceGroupUid">UID of the service group</param>
    /// <param name="configInterServiceInstance">service link configuration data</param>
    public static void Initialize(
        IInterServiceManager ism,
        Guid serviceGroupUid,
        IEnumerable<ServiceInstance> configInterServiceInstance)
    {
        // Service discovery must be built before Initialize, because the manager receives it as an
        // argument and is bound to it there.
        ism.Initialize(serviceGroupUid, CreateServiceDiscovery(ism, configInterServiceInstance));
    }

    /// <summary>
    /// Factory method to create service discovery object
    /// </summary>
    /// <param name="ism">Object of inter service manager</param>
    /// <param name="configInterServiceInstance">Configuration information for any services that this services wants to consume</param>
    public static IServiceDiscovery CreateServiceDiscovery(IInterServiceManager ism, IEnumerable<ServiceInstance> configInterServiceInstance)
    {
        IServiceDiscovery serviceDiscovery;
        // On premises, a fixed discovery built from the supplied configuration is used; in the
        // cloud, the factory picks the implementation.
        if (!FmaEnv.IsCloud)
        {
            // Create CC Service discovery
            serviceDiscovery = new ServiceCommon.ServiceDiscovery.CcServiceDiscovery(ism, configInterServiceInstance);
        }
        else
        {
            // This is cloud environment
            // Create Service Discovery object
            serviceDiscovery =
                ServiceCommon.ServiceDiscovery.ServiceDiscoveryFactory.GetServiceDiscovery(ism, configInterServiceInstance);
        }

        // Logging relies on the discovery type's ToString, which by default prints the type name.
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit(
            "IsmFactory.CreateServiceDiscovery: Created {0} service discovery",
            serviceDiscovery.ToString());
        return serviceDiscovery;
    }
}
