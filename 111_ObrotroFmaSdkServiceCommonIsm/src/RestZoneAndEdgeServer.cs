/*
 * Caches the zones and edge servers of one virtual site, fetched through REST clients, and answers
 * zone lookups for controllers from that cache. Each list property refetches only when its cache
 * is empty or older than its refresh interval, records the fetch time on success, and on failure
 * logs and returns the previous list or an empty one. PrimaryZoneUid, LocalZoneUid,
 * GetZoneForController and GetEdgeServersInZone all read through these properties, so any of them
 * can trigger a fetch. Private converters map client objects to shared types and fill defaults for
 * missing values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Configuration.Rest.Client;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using SharedTypes = Obrotro.Fma.Sdk.InterServiceManager.SharedTypes;

namespace Obrotro.Fma.Sdk.ServiceCommon.Ism;

public sealed class RestZoneAndEdgeServer : IZoneAndEdgeServer
{
    private readonly string _computerSid;
    private readonly string _virtualSiteId;
    private readonly IZonesClient _zonesClient;
    private readonly IEdgeServersClient _edgeServersClient;
    private readonly IFmaLog _log;
    /// <summary>
    /// Both timestamps start at DateTime.MinValue, which the getters treat as never fetched; they
    /// advance only after a successful fetch, so a failed fetch is retried on the next read.
    /// </summary>
    private DateTime lastZonesUpdateTime;
    private DateTime lastEdgeServerUpdateTime;
    private IReadOnlyCollection<SharedTypes.Zone> zones;
    private IReadOnlyCollection<SharedTypes.EdgeServer> edgeServers;

    /// <summary>
    /// Off premises, zones are cached for 15 minutes; on premises, both lists use the ISM refresh
    /// period.
    /// </summary>
    private readonly TimeSpan zoneRefreshTimeSpan = FmaEnv.IsOnPrem
        ? TimeSpan.FromSeconds(IsmSettings.Instance.RefreshPeriodSeconds)
        : TimeSpan.FromMinutes(15);

    private readonly TimeSpan edgeServersRefreshTimeSpan = TimeSpan.FromSeconds(IsmSettings.Instance.RefreshPeriodSeconds);

    public RestZoneAndEdgeServer(
        string computerSid,
        string virtualSiteId,
        IZonesClient zonesClient,
        IEdgeServersClient edgeServersClient,
        IFmaLog log)
    {
        _zonesClient = zonesClient ?? throw new ArgumentNullException(nameof(zonesClient));
        _edgeServersClient = edgeServersClient ?? throw new ArgumentNullException(nameof(edgeServersClient));
        _log = log ?? throw new ArgumentNullException(nameof(log));

        // An empty string is rejected the same way as null, with ArgumentNullException.
        if (string.IsNullOrEmpty(computerSid)) throw new ArgumentNullException(nameof(computerSid));
        if (string.IsNullOrEmpty(virtualSiteId)) throw new ArgumentNullException(nameof(virtualSiteId));
        _virtualSiteId = virtualSiteId;

        _computerSid = computerSid;
    }

    public IEnumerable<SharedTypes.Zone> Zones
    {
        get
        {
            // The age test is strictly greater than: with a 60-second period, a cache set at
            // 10:00:00 is still returned at 10:01:00 and refetched at 10:01:01.
            var shouldRefresh = zones == null || lastZonesUpdateTime == DateTime.MinValue || DateTime.UtcNow - lastZonesUpdateTime > zoneRefreshTimeSpan;
            if (zones != null && !shouldRefresh) return zones;

            var transactionId = Guid.NewGuid().ToString();
            _log.TraceMsg(
                "ZoneAndEdgeServer.Zones - Refreshing zones list, last refresh {0}, transaction id: {1}",
                lastZonesUpdateTime,
                transactionId);
            try
            {
                // Only this single call, with arguments 0 and 100, is made per refresh; there is
                // no loop over further ranges.
                var zonesCollection = _zonesClient.GetZones(_virtualSiteId, 0, 100, transactionId);

                // A null response is stored as an empty array and counts as a successful refresh,
                // so it is not retried until the interval passes.
                zones = zonesCollection == null
                    ? Array.Empty<SharedTypes.Zone>()
                    : zonesCollection.Select(ConvertObjectToZone).ToArray();

                _log.TraceMsg("ZoneAndEdgeServer.Zones - obtained {0} zones, transaction id: {1}", zones.Count, transactionId);
                lastZonesUpdateTime = DateTime.UtcNow;
                return zones;
            }
            catch (Exception e)
            {
                _log.TraceMsg("ZoneAndEdgeServer.Zones - Failed to refresh zones list, transaction id: {0}, exception {1}", transactionId, e);
                // The timestamp is left unchanged here, so the old list is served while every
                // following read tries the fetch again.
                return zones ?? Array.Empty<SharedTypes.Zone>();
            }
        }
    }

    /// <summary>
    /// Returns Guid.Empty when there are no zones; Zones is read twice, and either read may trigger
    /// a refetch.
    /// </summary>
    public Guid PrimaryZoneUid => Zones.Any() ? Zones.First(z => z.IsPrimary).Uid : Guid.Empty;

    public Guid LocalZoneUid => GetZoneForController(_computerSid);

    public IEnumerable<SharedTypes.EdgeServer> EdgeServers
    {
        get
        {
            var shouldRefresh = edgeServers == null || lastEdgeServerUpdateTime == DateTime.MinValue || DateTime.UtcNow - lastEdgeServerUpdateTime > edgeServersRefreshTimeSpan;
            if (edgeServers != null && !shouldRefresh) return edgeServers;

            var transactionId = Guid.NewGuid().ToString();
            _log.TraceMsg(
                "ZoneAndEdgeServer.EdgeServers - Refreshing edge servers list, last refresh {0}, transaction id: {1}",
                lastEdgeServerUpdateTime,
                transactionId);
            try
            {
                // Follows the same pattern as Zones, but with arguments 0 and 250 and
                // edgeServersRefreshTimeSpan, and without logging the count obtained.
                var edgeServersCollection = _edgeServersClient.GetEdgeServers(_virtualSiteId, 0, 250, transactionId);
                edgeServers = edgeServersCollection == null
                        ? Array.Empty<SharedTypes.EdgeServer>()
                        : edgeServersCollection.Select(ConvertObjectToEdgeServer).ToArray();

                lastEdgeServerUpdateTime = DateTime.UtcNow;
                return edgeServers;
            }
            catch (Exception e)
            {
                _log.TraceMsg("ZoneAndEdgeServer.EdgeServers - Failed to refresh edge servers list, transaction id: {0}, exception {1}", transactionId, e);
                return edgeServers ?? Array.Empty<SharedTypes.EdgeServer>();
            }
        }
    }

    public IEnumerable<SharedTypes.EdgeServer> GetEdgeServersInZone(Guid zoneUid)
    {
        // The list is fetched or taken from cache when this method is called; the zone filter runs
        // only when the result is enumerated.
        return EdgeServers.Where(s => s.ZoneUid == zoneUid);
    }

    public Guid GetZoneForController(string controllerSid)
    {
        // A controller SID listed in no zone gets the primary zone's Uid, or Guid.Empty if there
        // are no zones; zones with null ControllerSids are skipped.
        return Zones.FirstOrDefault(z => z.ControllerSids?.Contains(controllerSid) == true)?.Uid ?? PrimaryZoneUid;
    }

    private SharedTypes.Zone ConvertObjectToZone(Zone zone)
    {
        // A missing Uid becomes Guid.Empty and a missing IsPrimary becomes false, while a missing
        // IsHealthy defaults to true, so a zone without health data counts as healthy.
        return new SharedTypes.Zone
        {
            Uid = zone.Uid ?? Guid.Empty,
            Name = zone.Name,
            IsPrimary = zone.IsPrimary ?? false,
            ControllerSids = zone.ControllerSids?.ToArray(),
            ControllerNames = zone.ControllerNames?.ToArray(),
            ExternalUid = zone.ExternalUid,
            EnableHybridConnectivityForResourceLeases = zone.EnableHybridConnectivityForResourceLeases ?? false,
            EnableVdaConnectivityForResourceLeases = zone.EnableVdaConnectivityForResourceLeases ?? false,
            IsHealthy = zone.IsHealthy ?? true,
            LastStateChangeTimeInUtc = zone.LastStateChangeTimeInUtc?.UtcDateTime,
            HasValidEdgeServers = zone.HasValidEdgeServers,
        };
    }

    private SharedTypes.EdgeServer ConvertObjectToEdgeServer(EdgeServer es)
    {
        // A missing Uuid or ZoneUid becomes Guid.Empty, so an edge server with no zone is returned
        // only by GetEdgeServersInZone(Guid.Empty).
        return new SharedTypes.EdgeServer
               {
                   MachineAddress = es.MachineAddress,
                   Uuid = es.Uuid ?? Guid.Empty,
                   Sid = es.Sid,
                   ZoneUid = es.ZoneUid ?? Guid.Empty,
                   IsHealthy = es.IsHealthy,
               };
    }
}
