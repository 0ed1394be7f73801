/*
 * Exposes zones and edge servers, with lookups from a controller SID to a zone uid and from a zone
 * to its edge servers.
 */
using Obrotro.Fma.Sdk.InterServiceManager.SharedTypes;

namespace Obrotro.Fma.Sdk.InterServiceManager
{
    public interface IZoneAndEdgeServer
    {
        IEnumerable<Zone> Zones { get; }

        Guid PrimaryZoneUid { get; }
        Guid LocalZoneUid { get; }
        IEnumerable<EdgeServer> EdgeServers { get; }
        Guid GetZoneForController(string controllerSid);
        IEnumerable<EdgeServer> GetEdgeServersInZone(Guid zoneUid);
    }
}
