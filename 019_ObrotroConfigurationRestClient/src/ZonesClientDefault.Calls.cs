/*
 * Maps the zone endpoints onto sync and async method pairs of the partial ZonesClientDefault, with
 * ZonesClient as the concrete type the factories hand out. Each async method chooses the verb, a
 * path under Zones, an optional body and named query pairs, then hands them to CallAsync, which
 * sends the request and reads the typed reply. Each synchronous method blocks on its twin with no
 * cancellation token. Every single-zone call puts the caller's id through Segment into the path
 * and sends a type query pair. Calls on the Zones path itself carry any ids or changes in the
 * body.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Configuration.Rest.Client
{
    public abstract partial class ZonesClientDefault
    {
        /// <summary>
        /// Blocks on GetZonesAsync. GetResult rethrows any failure unwrapped, and the call runs
        /// with the default token.
        /// </summary>
        public virtual ICollection<Zone> GetZones(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null)
            => GetZonesAsync(x_XD_VirtualSiteIdHeader, skip, limit, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// skip and limit go as the query pairs skip and limit, and both are optional.
        /// </summary>
        public virtual Task<ICollection<Zone>> GetZonesAsync(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<Zone>>(HttpMethod.Get, "Zones", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("skip", skip), ("limit", limit));

        public virtual ICollection<UpdatedZonesResponse> BatchUpdateZones(IEnumerable<UpdateZoneById> zones, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => BatchUpdateZonesAsync(zones, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends PATCH on Zones itself with the whole sequence of UpdateZoneById as the body. The
        /// reply is read as a collection of UpdatedZonesResponse.
        /// </summary>
        public virtual Task<ICollection<UpdatedZonesResponse>> BatchUpdateZonesAsync(IEnumerable<UpdateZoneById> zones, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<UpdatedZonesResponse>>(HttpMethod.Patch, "Zones", zones, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual Zone NewZone(NewZone newZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => NewZoneAsync(newZone, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends POST with the NewZone as the body and reads the reply back as a Zone.
        /// </summary>
        public virtual Task<Zone> NewZoneAsync(NewZone newZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Zone>(HttpMethod.Post, "Zones", newZone, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual ICollection<Zone> RemoveZones(IEnumerable<string> ids, Type12 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RemoveZonesAsync(ids, type, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends DELETE with a body: the ids travel in the request body, not the query, next to the
        /// type and loggingId pairs. The reply is read as a collection of Zone.
        /// </summary>
        public virtual Task<ICollection<Zone>> RemoveZonesAsync(IEnumerable<string> ids, Type12 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<Zone>>(HttpMethod.Delete, "Zones", ids, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual Zone GetZone(string id, Type13 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetZoneAsync(id, type, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// For id "z1" the path is "Zones/" + Segment("z1"), and type is sent beside it as a query
        /// pair.
        /// </summary>
        public virtual Task<Zone> GetZoneAsync(string id, Type13 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Zone>(HttpMethod.Get, "Zones/" + Segment(id), null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type));

        public virtual Zone UpdateZone(string id, Type14 type, UpdateZone updateZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => UpdateZoneAsync(id, type, updateZone, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends PATCH on Zones/{id} with the UpdateZone as the body, plus the type pair, and reads
        /// the reply as a Zone.
        /// </summary>
        public virtual Task<Zone> UpdateZoneAsync(string id, Type14 type, UpdateZone updateZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Zone>(HttpMethod.Patch, "Zones/" + Segment(id), updateZone, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type));

        public virtual Zone RemoveZone(string id, Type15 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RemoveZoneAsync(id, type, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends DELETE on Zones/{id} with a null body, unlike RemoveZonesAsync, which puts its ids
        /// in the body. loggingId rides as a query pair.
        /// </summary>
        public virtual Task<Zone> RemoveZoneAsync(string id, Type15 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Zone>(HttpMethod.Delete, "Zones/" + Segment(id), null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual ICollection<EdgeServer> GetZoneEdgeServers(string id, Type16 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetZoneEdgeServersAsync(id, type, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends GET to Zones/{id}/EdgeServers and reads the reply as a collection of EdgeServer.
        /// </summary>
        public virtual Task<ICollection<EdgeServer>> GetZoneEdgeServersAsync(string id, Type16 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EdgeServer>>(HttpMethod.Get, "Zones/" + Segment(id) + "/EdgeServers", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type));

        public virtual IDictionary<string, string> SetZoneMetadata(string id, Type17 type, IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => SetZoneMetadataAsync(id, type, metadata, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends PUT to Zones/{id}/Metadata with the whole dictionary as the body and reads the
        /// reply back as a string dictionary.
        /// </summary>
        public virtual Task<IDictionary<string, string>> SetZoneMetadataAsync(string id, Type17 type, IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<IDictionary<string, string>>(HttpMethod.Put, "Zones/" + Segment(id) + "/Metadata", metadata, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual bool RemoveZoneMetadata(string id, Type18 type, IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RemoveZoneMetadataAsync(id, type, metadata, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends DELETE to Zones/{id}/Metadata with the metadata names as the body and reads the
        /// reply as a bool.
        /// </summary>
        public virtual Task<bool> RemoveZoneMetadataAsync(string id, Type18 type, IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<bool>(HttpMethod.Delete, "Zones/" + Segment(id) + "/Metadata", metadata, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual Zone RenameZone(string id, Type19 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RenameZoneAsync(id, type, newName, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends POST to Zones/{id}/$rename with no body. The query pairs go in the order type,
        /// newName, loggingId, so the new name appears in the request URL.
        /// </summary>
        public virtual Task<Zone> RenameZoneAsync(string id, Type19 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Zone>(HttpMethod.Post, "Zones/" + Segment(id) + "/$rename", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("newName", newName), ("loggingId", loggingId));
    }

    /// <summary>The zones client the factories hand out.</summary>
    public class ZonesClient : ZonesClientDefault
    {
        /// <summary>
        /// Adds nothing to ZonesClientDefault except being instantiable, and both arguments go
        /// straight to its constructor.
        /// </summary>
        public ZonesClient(ConfigurationClientConfiguration configuration, System.Net.Http.IHttpClientFactory factory) : base(configuration, factory)
        {
        }

        /// <summary>
        /// Same as above without a factory, so how the HTTP client is obtained is up to the base
        /// constructor.
        /// </summary>
        public ZonesClient(ConfigurationClientConfiguration configuration) : base(configuration)
        {
        }
    }
}
