/*
 * Reads virtual site configuration from the Windows local machine registry and serves it as cached
 * descriptor and id lists. Every VirtualSites or VirtualSiteIds call runs Refresh, which rereads
 * the registry and raises VirtualSitesChanged only when the read differs from the cache. In
 * multi-tenant mode, as set in ServiceSettings, each GUID-named subkey of
 * Config\MultipleVirtualSites becomes a descriptor. Otherwise one descriptor is built from values
 * under Config, or a per-instance on-prem default is used when no site id is set. Descriptors
 * whose compared fields match the cache are reused as the same instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;
using System.Runtime.Versioning;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utils.Events;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;

[SupportedOSPlatform("windows")]
public sealed class HklmVirtualSiteProvider : IVirtualSiteProvider
{
    /// <summary>
    /// Built once per instance with Guid.Empty and an empty connection string.
    /// ReadSingleVirtualSiteDescriptorFromHklm compares against it by reference to recognise a
    /// default read.
    /// </summary>
    private readonly IVirtualSiteDescriptor _onPremVirtualSiteDescriptor;

    private readonly IVirtualSiteDBConnectionSettings _registry;
    /// <summary>
    /// Both lists are replaced as a whole, never edited, so a collection already handed to a caller
    /// stays a snapshot of the earlier read. The ids are always rebuilt from the descriptors to
    /// keep the two lists in step.
    /// </summary>
    private List<string> _virtualSiteIds;
    private List<IVirtualSiteDescriptor> _virtualSites;

    public HklmVirtualSiteProvider(IVirtualSiteDBConnectionSettings registry)
    {
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ctor entry");

        // A null argument is replaced so that _registry is never null. The default descriptor
        // below carries this object.
        _registry = registry ?? new VirtualSiteDBConnectionSettings(string.Empty);
        _virtualSiteIds = [];
        _virtualSites = [];
        // Construct descriptor for OnPrem default
        // There is no VirtualSiteId or CustomerName
        _onPremVirtualSiteDescriptor = new VirtualSiteDescriptor(Guid.Empty, string.Empty, null, null, null, null, null, null, null, null, _registry);

        // Fills the lists, except in multi-tenant mode when there are no site subkeys, where
        // counts of 0 and 0 count as unchanged. Throws in that mode if its key is missing.
        Refresh();

        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ctor exit");
    }

    public event EventHandler<VirtualSiteProviderEventArgs> VirtualSitesChanged;

    public static IVirtualSiteDescriptor SingleTenantVirtualSiteDescriptor(IVirtualSiteDBConnectionSettings registry)
    {
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.SingleTenantVirtualSiteDescriptor enter");
        // Building the provider already runs a full Refresh. The read below then uses the caller's
        // registry, which may be null and then yields an empty connection string.
        var provider = new HklmVirtualSiteProvider(registry);
        // When the fields match what the constructor cached, that cached instance is returned and
        // the changed flag is discarded.
        var descriptor = provider.ReadSingleVirtualSiteDescriptorFromHklm(registry, out var _);
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.SingleTenantVirtualSiteDescriptor returning descriptor: {0}", descriptor);
        return descriptor;
    }

    ///<summary>
    ///Returns SingleVirtualSiteId
    ///This is rarely read, so there is no need for an appsetting
    ///Note: this is in the old location "SOFTWARE\\Obrotro\\Config" and the old value, so as to control mode
    ///We can move this once we can flip existing validation roles to the new mode.
    ///</summary>
    public static Guid SingleVirtualSiteId()
    {
        var virtualSiteId = Guid.Empty;

        string virtualSiteIdStr = null;
        using var vsRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config");
        if (vsRegKey != null)
        {
            // A value that is not a string, such as a DWORD, reads as null and leaves Guid.Empty.
            virtualSiteIdStr = vsRegKey.GetValue("VirtualSiteId") as string;

            if (!string.IsNullOrEmpty(virtualSiteIdStr))
            {
                // Throws FormatException on a string that is not a GUID, whereas the descriptor
                // read uses TryParse for the same value.
                virtualSiteId = Guid.Parse(virtualSiteIdStr);
            }
        }

        if (virtualSiteId == Guid.Empty)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("HklmVirtualSiteProvider.SingleVirtualSiteId - no VirtualSiteId found, defaulting to Guid.Empty");
        }

        return virtualSiteId;
    }

    /// <returns>a read only list of VirtualSite descriptor</returns>
    public IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites()
    {
        Refresh();
        return _virtualSites;
    }

    /// <summary>
    ///     Returns the ids of all the virtual sites.
    /// </summary>
    /// <param name="svcName">service name is not used for Hklm provider</param>
    /// <returns>a read only list of VirtualSite id represented by string</returns>
    public IReadOnlyCollection<string> VirtualSiteIds(string svcName)
    {
        Refresh();
        return _virtualSiteIds;
    }

    /// <summary>
    /// Looks up RoutingTemplateUri under the Cws key, and under DesktopServer\Cloud only when the
    /// first is missing or empty. The result is null or empty when neither location holds a value.
    /// </summary>
    private static string GetRoutingTemplateUri()
    {
        string routingTemplateUri = null;

        const string routingTemplateKey = "SOFTWARE\\Obrotro\\Identity\\Cws";
        const string fallbackRoutingTemplateKey = "Software\\Obrotro\\DesktopServer\\Cloud";

        using (var regKey = Registry.LocalMachine.OpenSubKey(routingTemplateKey))
        {
            routingTemplateUri = regKey?.GetValue("RoutingTemplateUri", null) as string;
        }

        if (string.IsNullOrEmpty(routingTemplateUri))
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("HklmVirtualSiteProvider.GetRoutingTemplateUri: failed to read Routing template from {0}", routingTemplateKey);

            // In an SaaS environment, CWS is not installed. So Routing Template key will not be in registry at
            // "SOFTWARE\Obrotro\Identity\Cws". The RoutingTemplateUri Key will be updated at "Software\Obrotro\DesktopServer\Cloud
            // by the cloud connector. Fallback on "SOFTWARE\Obrotro\DesktopServer\Cloud" in 5.34.11
            using (var regKey = Registry.LocalMachine.OpenSubKey(fallbackRoutingTemplateKey))
            {
                if (regKey != null)
                {
                    routingTemplateUri = regKey.GetValue("RoutingTemplateUri", null) as string;

                    if (string.IsNullOrEmpty(routingTemplateUri))
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceErr("HklmVirtualSiteProvider.GetRoutingTemplateUri: failed to read Routing template from {0}", fallbackRoutingTemplateKey);
                        // Returns the failed fallback read, null or empty, and skips the success
                        // trace.
                        return routingTemplateUri;
                    }

                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("HklmVirtualSiteProvider.GetRoutingTemplateUri: read Routing template from {0}", fallbackRoutingTemplateKey);
                }
            }
        }
        else
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("HklmVirtualSiteProvider.GetRoutingTemplateUri: read Routing template from {0}", routingTemplateKey);
        }

        return routingTemplateUri;
    }

    /// <summary>
    /// Sets notChanged to true only when the read matches the first cached descriptor. For a real
    /// site all seven compared fields must match. For a default read the cached entry must have the
    /// same Guid.Empty id and connection string.
    /// </summary>
    private IVirtualSiteDescriptor ReadSingleVirtualSiteDescriptorFromHklm(IVirtualSiteDBConnectionSettings registry, out bool notChanged)
    {
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ReadSingleVirtualSiteDescriptorFromHklm entered, registry settings {0}", registry == null ? "null" : "not null");

        var tenantDescriptor = _onPremVirtualSiteDescriptor;
        using var vsRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Config");
        // Cleared first, so every path reports a change unless one of the two matches below sets
        // it.
        notChanged = false;

        if (vsRegKey != null)
        {
            var virtualSiteIdStr = vsRegKey.GetValue("VirtualSiteId", null) as string;
            // An absent or empty id keeps the default descriptor, so the site is treated as
            // on-prem.
            if (string.IsNullOrEmpty(virtualSiteIdStr))
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("HklmVirtualSiteProvider.ReadSingleVirtualSiteDescriptorFromHklm: No VirtualSiteId found, defaulting to OnPrem default descriptor");
            }
            else if (Guid.TryParse(virtualSiteIdStr, out var virtualSiteId))
            {
                var connectionString = string.Empty;
                if (registry != null)
                {
                    // The connection string comes from the settings object, not from the Config
                    // key. A null registry leaves it empty.
                    connectionString = registry.GetString("ConnectionString", string.Empty);
                }

                var privateKey = vsRegKey.GetValue("PrivateKey", null) as string;
                var instanceId = vsRegKey.GetValue("InstanceId", null) as string;
                var serviceName = vsRegKey.GetValue("ServiceName", null) as string;
                // Single-tenant mode reads the tenant from TenantId, while per-site subkeys use
                // CustomerName.
                var tenantId = vsRegKey.GetValue("TenantId", null) as string;
                var publicHttpAddress = vsRegKey.GetValue("PublicHttpAddress", null) as string;

                // Only the first cached descriptor is compared, since single-tenant mode caches
                // one. RoutingTemplateUri is not compared; it is read only when a new descriptor
                // is built.
                if (_virtualSites
                    ?.FirstOrDefault() is { } existingVsd
                    && existingVsd.VirtualSiteId.Equals(virtualSiteId)
                    && existingVsd.CustomerName.Equals(tenantId, StringComparison.Ordinal)
                    && existingVsd.ServiceKey.Equals(privateKey, StringComparison.Ordinal)
                    && existingVsd.ServiceName.Equals(serviceName, StringComparison.Ordinal)
                    && existingVsd.ServiceInstanceId.Equals(instanceId, StringComparison.Ordinal)
                    && existingVsd.SiteDBConnectionString.Equals(connectionString, StringComparison.Ordinal)
                    && existingVsd.PublicHttpAddress.Equals(publicHttpAddress, StringComparison.Ordinal))
                {
                    notChanged = true;
                    return existingVsd;
                }

                var routingTemplateUri = GetRoutingTemplateUri();
                tenantDescriptor = new VirtualSiteDescriptor(virtualSiteId, connectionString, privateKey, instanceId, serviceName, tenantId, null, null, routingTemplateUri, publicHttpAddress, registry);
            }
            else
            {
                // A non-GUID id is logged, and the default descriptor is used instead of throwing.
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("HklmVirtualSiteProvider.ReadSingleVirtualSiteDescriptorFromHklm: VirtualSiteId {0} is not a GUID", virtualSiteIdStr);
            }
        }

        // A read that gives the default descriptor again counts as unchanged while the cached
        // descriptor is the default too.
        if (tenantDescriptor == _onPremVirtualSiteDescriptor && _virtualSites?.FirstOrDefault() is { } existingVsd1)
        {
            // Example: with no VirtualSiteId value on two refreshes in a row, the second refresh
            // sees the cached default and reports no change, so no event fires.
            if (existingVsd1.VirtualSiteId.Equals(_onPremVirtualSiteDescriptor.VirtualSiteId) && existingVsd1.SiteDBConnectionString.Equals(_onPremVirtualSiteDescriptor.SiteDBConnectionString, StringComparison.Ordinal))
            {
                notChanged = true;
            }
        }

        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ReadSingleVirtualSiteDescriptorFromHklm: Returning descriptor: {0}", tenantDescriptor.ToString());
        return tenantDescriptor;
    }

    /// <summary>
    /// Reuses existingDescriptor and reports notChanged when all seven compared fields match. A
    /// null existingDescriptor, meaning a site not yet cached, always reports a change.
    /// routingTemplateUri is passed in so it is read once per refresh for all sites.
    /// </summary>
    private static IVirtualSiteDescriptor ReadVirtualSiteDescriptorFromKey(RegistryKey regKey, Guid virtualSiteId, IVirtualSiteDescriptor existingDescriptor, string routingTemplateUri, out bool notChanged)
    {
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ReadVirtualSiteDescriptorFromKey entered");

        notChanged = true;
        var connectionStringKey = "ConnectionString";
        var tenantIdKey = "CustomerName";
        var serviceKey = "PrivateKey";
        var instanceKey = "InstanceId";
        var serviceNameKey = "ServiceName";

        // The id comes from an enumerated subkey name, formatted back in lower case. Registry key
        // names compare without regard to case.
        var siteKey = regKey.OpenSubKey(virtualSiteId.ToString());
        var connectionString = siteKey.GetValue(connectionStringKey) as string;
        var serviceKeyValue = siteKey.GetValue(serviceKey) as string;
        var instanceIdValue = siteKey.GetValue(instanceKey) as string;
        var serviceNameValue = siteKey.GetValue(serviceNameKey) as string;
        var tenantIdValue = siteKey.GetValue(tenantIdKey) as string;
        var publicHttpAddressValue = siteKey.GetValue("PublicHttpAddress") as string;
        if (existingDescriptor != null)
        {
            if (existingDescriptor.VirtualSiteId.Equals(virtualSiteId)
                && existingDescriptor.CustomerName.Equals(tenantIdValue, StringComparison.Ordinal)
                && existingDescriptor.ServiceKey.Equals(serviceKeyValue, StringComparison.Ordinal)
                && existingDescriptor.ServiceName.Equals(serviceNameValue, StringComparison.Ordinal)
                && existingDescriptor.ServiceInstanceId.Equals(instanceIdValue, StringComparison.Ordinal)
                && existingDescriptor.SiteDBConnectionString.Equals(connectionString, StringComparison.Ordinal)
                && existingDescriptor.PublicHttpAddress.Equals(publicHttpAddressValue, StringComparison.Ordinal))
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ReadVirtualSiteDescriptorFromKey: Returning existing descriptor: {0} notChanged={1}", existingDescriptor.ToString(), notChanged);
                return existingDescriptor;
            }

            notChanged = false;
        }
        else
        {
            notChanged = false;
        }

        // The last argument is null here, while the single-tenant path passes the registry
        // settings.
        var vsd = new VirtualSiteDescriptor(virtualSiteId, connectionString, serviceKeyValue, instanceIdValue, serviceNameValue, tenantIdValue,
            null, null, routingTemplateUri, publicHttpAddressValue, null);
        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ReadVirtualSiteDescriptorFromKey: Returning notChanged={0} and descriptor: {1} ", notChanged, vsd.ToString());
        return vsd;
    }

    private void ReadVirtualSitesFromHklm(IVirtualSiteDBConnectionSettings registry, out bool notChanged)
    {
        notChanged = true;

        if (VirtualSiteManagerMode.MultiTenant == ServiceSettings.Instance.VirtualSiteManagerMode)
        {
            var multipleVirtualSitesKey = "SOFTWARE\\Obrotro\\Config\\MultipleVirtualSites";

            var regKey = Registry.LocalMachine.OpenSubKey(multipleVirtualSitesKey);
            if (regKey != null)
            {
                var siteIds = regKey.GetSubKeyNames();
                // Starts from a count match, and then each site must match its cached entry. Cache
                // {A,B} with registry {A} gives 2 vs 1, which is a change. Cache {A,B} with
                // registry {A,C} matches in count, but C has no cached descriptor, so it is a
                // change too.
                notChanged = _virtualSites.Count == siteIds.Length;
                var routingTemplateUri = GetRoutingTemplateUri();

                var vsds = new List<IVirtualSiteDescriptor>();
                if (siteIds.Length > 0)
                {
                    foreach (var siteIdStr in siteIds)
                    {
                        // Subkeys whose names are not GUIDs are logged and skipped, but they still
                        // count in siteIds.Length.
                        if (Guid.TryParse(siteIdStr, out var siteId))
                        {
                            // Matches by id, so reuse does not depend on subkey order. The new
                            // list follows GetSubKeyNames order.
                            var existingVsd = _virtualSites.Find(vsd => vsd.VirtualSiteId.Equals(siteId));

                            vsds.Add(ReadVirtualSiteDescriptorFromKey(regKey, siteId, existingVsd, routingTemplateUri, out var siteNotChanged
                            ));

                            if (!siteNotChanged)
                            {
                                notChanged = false;
                            }
                        }
                        else
                        {
                            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("HklmVirtualSiteProvider.ReadVirtualSitesFromHklm: invalid GUID found: {0}", siteIdStr);
                        }
                    }
                }

                if (_virtualSites.Count != siteIds.Length)
                {
                    notChanged = false;
                }

                // When nothing changed, the cached lists and instances are kept and vsds is
                // dropped.
                if (!notChanged)
                {
                    _virtualSites = vsds;
                    _virtualSiteIds = _virtualSites?.Select(vsd => vsd.VirtualSiteId.ToString()).ToList();
                }
            }
            else
            {
                // Propagates out of Refresh to the constructor or to the accessor that called it.
                throw new Exception($"ReadVirtualSitesFromHklm configured for VirtualSiteManagerMode.MultiTenant but {multipleVirtualSitesKey} key not found");
            }
        }
        else // Add the single tenant descriptor to _virtualSites
        {
            var newDescriptor = ReadSingleVirtualSiteDescriptorFromHklm(registry, out notChanged);

            // When nothing changed, the one-element lists are kept. For the default descriptor the
            // id is the Guid.Empty string.
            if (!notChanged)
            {
                _virtualSites = [
                    newDescriptor
                ];

                _virtualSiteIds = [
                    _virtualSites[0].VirtualSiteId.ToString()
                ];
            }
        }

        if (!notChanged)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("HklmVirtualSiteProvider.ReadVirtualSitesFromHklm: exit: virtual sites changed, read {0} virtual site descriptors", _virtualSites.Count);
        }
    }

    /// <summary>
    /// Runs on construction and on every accessor call, so each call reads the registry. Handlers
    /// receive the new _virtualSites list object itself.
    /// </summary>
    private void Refresh()
    {
        ReadVirtualSitesFromHklm(_registry, out var notChanged);

        if (!notChanged)
        {
            VirtualSitesChanged.Fire(this, new VirtualSiteProviderEventArgs(_virtualSites));
        }
    }
}
