/*
 * Combines two providers. Each query goes to the primary first. Only when the primary returns null
 * or an empty collection is an error traced and the same query sent to the fallback, whose answer
 * is returned as is, even if it is empty. Exceptions thrown by the primary are not caught here, so
 * they reach the caller without the fallback being tried.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Obrotro.Diagnostics.Tracing;
using Obrotro.Fma.Sdk.ServiceCommon.Logging;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;

public sealed class FallbackVirtualSiteProvider : IVirtualSiteProvider
{
    private readonly IVirtualSiteProvider _fallbackProvider;
    private readonly IVirtualSiteProvider _primaryProvider;

    private readonly string _serviceName;

    public FallbackVirtualSiteProvider(string serviceName, IVirtualSiteProvider primaryProvider, IVirtualSiteProvider fallbackProvider)
    {
        // serviceName is not checked for null. It only feeds the trace written by VirtualSites.
        _serviceName = serviceName;
        _primaryProvider = primaryProvider ?? throw new ArgumentNullException(nameof(primaryProvider));
        _fallbackProvider = fallbackProvider ?? throw new ArgumentNullException(nameof(fallbackProvider));
    }

    public event EventHandler<VirtualSiteProviderEventArgs> VirtualSitesChanged;

    /// <summary>
    ///     Get a read only list of VirtualSite descriptor.
    ///     This method will fall back to a lower-precedence provider if the primary provider fails in returning any
    ///     value. An empty result also triggers falling back to the second provider.
    /// </summary>
    /// <returns>The read only list of VirtualSite descriptor</returns>
    public IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites()
    {
        var result = _primaryProvider.VirtualSites();
        if (result != null && result.Count > 0)
        {
            return result;
        }

        var tc = new TC();
        tc.Add("*Event");
        tc.Add("ServiceName", _serviceName);
        // Records 0 both when the primary returned null and when it returned an empty collection.
        tc.Add("NumberOfVirtualSites", (result?.Count ?? 0).ToString(CultureInfo.InvariantCulture));
        TraceModule<SplunkTraceModuleInstaller>.TraceError(tc, "Failed to get virtual sites from primary Provider. Switch to fallback");

        return _fallbackProvider.VirtualSites();
    }

    public IReadOnlyCollection<string> VirtualSiteIds(string svcName)
    {
        var result = _primaryProvider.VirtualSiteIds(svcName);
        if (result != null && result.Count > 0)
        {
            return result;
        }

        var tc = new TC();
        tc.Add("*Event");
        // This path traces the caller's svcName, not the name given to the constructor.
        tc.Add("ServiceName", svcName);
        tc.Add("NumberOfVirtualSites", (result?.Count ?? 0).ToString(CultureInfo.InvariantCulture));
        TraceModule<SplunkTraceModuleInstaller>.TraceError(tc, "Failed to get virtual sites from primary Provider. Switch to fallback");

        return _fallbackProvider.VirtualSiteIds(svcName);
    }
}
