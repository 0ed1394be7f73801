using Obrotro.Configuration.Rest.Client;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;

namespace Obrotro.Fma.Sdk.ServiceCommon.Ism;

using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.Utilities.Logging;

/// <summary>
/// Defines a set of extension methods for work with ISM.
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// Creates <see cref="IZoneAndEdgeServer"/> for virtual site.
    /// </summary>
    /// <param name="virtualSiteDescriptor">Virtual site descriptor.</param>
    /// <param name="computerSid">Computer SID.</param>
    /// <param name="log">FMA logger.</param>
    /// <returns>Zone and edge server.</returns>
    public static IZoneAndEdgeServer GetZoneAndEdgeServer(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        string computerSid,
        IFmaLog log)
    {
        // The configuration service address comes from the process-wide service settings, so every
        // zone and edge server reader created here queries the same endpoint.
        var ccsUri = Settings.ServiceSettings.Instance.CentralConfigRestUri;
        log.TraceMsg("ExtensionMethods.GetZoneAndEdgeServer: CCS Uri: {0}", ccsUri);

        var zonesClient = virtualSiteDescriptor.GetZonesClient(ccsUri);
        var edgeServersClient = virtualSiteDescriptor.GetEdgeServersClient(ccsUri);
        // The virtual site id is passed as a string because the REST clients take it in that form.
        return new RestZoneAndEdgeServer(computerSid, virtualSiteDescriptor.VirtualSiteId.ToString(), zonesClient, edgeServersClient, log);
    }
}
