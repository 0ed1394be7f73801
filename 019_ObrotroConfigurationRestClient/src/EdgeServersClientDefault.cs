/*
 * Exposes the edge server operations of the configuration REST service as pairs of methods. Each
 * synchronous method blocks on its Async twin, passing no cancellation token. Each Async method
 * makes one CallAsync on ConfigurationClientBase with an HTTP verb, a path under "EdgeServers", an
 * optional request body, the virtual site header, the transaction id and zero or more query
 * arguments given as name/value tuples. The connection settings live in the base class, set
 * through one of the two constructors. EdgeServersClient adds nothing and only forwards its
 * constructors.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>
    /// Base class for all EdgeServers clients
    /// </summary>
    public abstract class EdgeServersClientDefault : ConfigurationClientBase, IEdgeServersClient
    {
        /// <summary>
        /// Hands the configuration and the HTTP client factory to ConfigurationClientBase, which
        /// keeps them for every CallAsync made by this class.
        /// </summary>
        public EdgeServersClientDefault(ConfigurationClientConfiguration configuration, IHttpClientFactory factory) : base(configuration, factory)
        {
        }

        /// <summary>
        /// Builds the client from the configuration alone; how HTTP clients are then obtained is
        /// decided by ConfigurationClientBase.
        /// </summary>
        public EdgeServersClientDefault(ConfigurationClientConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Blocks with GetAwaiter().GetResult(), so a failure inside the Async call surfaces as its
        /// own exception rather than wrapped in an AggregateException, and the call cannot be
        /// cancelled.
        /// </summary>
        public virtual ICollection<string> GetCapabilities(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetCapabilitiesAsync(x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// A GET with no body and no query arguments; only the header and transaction id go with
        /// it.
        /// </summary>
        public virtual Task<ICollection<string>> GetCapabilitiesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<string>>(HttpMethod.Get, "EdgeServers/Capabilities", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual ICollection<EdgeServer> GetEdgeServers(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null)
            => GetEdgeServersAsync(x_XD_VirtualSiteIdHeader, skip, limit, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// skip and limit are passed as query tuples exactly as given. For example, skip 20 and
        /// limit 10 become ("skip", 20) and ("limit", 10), and left at their defaults both are
        /// passed with null values.
        /// </summary>
        public virtual Task<ICollection<EdgeServer>> GetEdgeServersAsync(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EdgeServer>>(HttpMethod.Get, "EdgeServers", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("skip", skip), ("limit", limit));

        public virtual ICollection<UpdatedEdgeServersResponse> BatchUpdateEdgeServers(IEnumerable<UpdateEdgeServerById> edgeServers, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => BatchUpdateEdgeServersAsync(edgeServers, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// PATCH on the collection path: the whole sequence of UpdateEdgeServerById items is the
        /// body, and the answer holds one UpdatedEdgeServersResponse per result.
        /// </summary>
        public virtual Task<ICollection<UpdatedEdgeServersResponse>> BatchUpdateEdgeServersAsync(IEnumerable<UpdateEdgeServerById> edgeServers, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<UpdatedEdgeServersResponse>>(HttpMethod.Patch, "EdgeServers", edgeServers, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual EdgeServer NewEdgeServer(NewEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => NewEdgeServerAsync(edgeServer, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        public virtual Task<EdgeServer> NewEdgeServerAsync(NewEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<EdgeServer>(HttpMethod.Post, "EdgeServers", edgeServer, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Type here is the parameter's own type as declared in this namespace's usage, passed on
        /// as the "type" query value.
        /// </summary>
        public virtual ICollection<EdgeServer> RemoveEdgeServers(IEnumerable<string> ids, Type type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RemoveEdgeServersAsync(ids, type, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// A DELETE that carries a body: the ids to remove are sent as the request content, while
        /// type and loggingId travel in the query.
        /// </summary>
        public virtual Task<ICollection<EdgeServer>> RemoveEdgeServersAsync(IEnumerable<string> ids, Type type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EdgeServer>>(HttpMethod.Delete, "EdgeServers", ids, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual EdgeServer GetEdgeServer(string id, Type2 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetEdgeServerAsync(id, type, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// The id is run through Segment before it is appended to the path, so the path is built
        /// from "EdgeServers/" plus that result. The same pattern is used by every per-id method
        /// below.
        /// </summary>
        public virtual Task<EdgeServer> GetEdgeServerAsync(string id, Type2 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<EdgeServer>(HttpMethod.Get, "EdgeServers/" + Segment(id), null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type));

        public virtual EdgeServer UpdateEdgeServer(string id, Type3 type, UpdateEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => UpdateEdgeServerAsync(id, type, edgeServer, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// PATCH on a single edge server: the UpdateEdgeServer object is the body and type is the
        /// only query argument.
        /// </summary>
        public virtual Task<EdgeServer> UpdateEdgeServerAsync(string id, Type3 type, UpdateEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<EdgeServer>(HttpMethod.Patch, "EdgeServers/" + Segment(id), edgeServer, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type));

        public virtual EdgeServer RemoveEdgeServer(string id, Type4 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RemoveEdgeServerAsync(id, type, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        public virtual Task<EdgeServer> RemoveEdgeServerAsync(string id, Type4 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<EdgeServer>(HttpMethod.Delete, "EdgeServers/" + Segment(id), null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual bool ResetEdgeServers(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => ResetEdgeServersAsync(x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// "$reset" is a literal path segment, not passed through Segment; the POST has no body and
        /// the answer is read as a bool.
        /// </summary>
        public virtual Task<bool> ResetEdgeServersAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<bool>(HttpMethod.Post, "EdgeServers/$reset", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual object UpdateEdgeServerLegacy(EdgeServerModel edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => UpdateEdgeServerLegacyAsync(edgeServer, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// PUT on the collection path with the whole EdgeServerModel as body; the answer is
        /// deserialized as a plain object, so callers must cast or inspect it themselves.
        /// </summary>
        public virtual Task<object> UpdateEdgeServerLegacyAsync(EdgeServerModel edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<object>(HttpMethod.Put, "EdgeServers", edgeServer, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual IDictionary<string, string> SetEdgeServerMetadata(string id, Type5 type, IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => SetEdgeServerMetadataAsync(id, type, metadata, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// PUT of the metadata dictionary as the body to the id's "/Metadata" path; the answer is
        /// read back as a dictionary of name/value pairs.
        /// </summary>
        public virtual Task<IDictionary<string, string>> SetEdgeServerMetadataAsync(string id, Type5 type, IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<IDictionary<string, string>>(HttpMethod.Put, "EdgeServers/" + Segment(id) + "/Metadata", metadata, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual bool RemoveEdgeServerMetadata(string id, Type6 type, IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RemoveEdgeServerMetadataAsync(id, type, metadata, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Like RemoveEdgeServersAsync, this DELETE has a body: the metadata names to remove are
        /// the content, and the result is a bool.
        /// </summary>
        public virtual Task<bool> RemoveEdgeServerMetadataAsync(string id, Type6 type, IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<bool>(HttpMethod.Delete, "EdgeServers/" + Segment(id) + "/Metadata", metadata, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("loggingId", loggingId));

        public virtual EdgeServer RenameEdgeServer(string id, Type7 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => RenameEdgeServerAsync(id, type, newName, x_XD_VirtualSiteIdHeader, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// The new name goes in the query as "newName" rather than in a body, which is null. Three
        /// query tuples are passed in the order type, newName, loggingId.
        /// </summary>
        public virtual Task<EdgeServer> RenameEdgeServerAsync(string id, Type7 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<EdgeServer>(HttpMethod.Post, "EdgeServers/" + Segment(id) + "/$rename", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("type", type), ("newName", newName), ("loggingId", loggingId));
    }

    /// <summary>The edge servers client the factories hand out.</summary>
    public class EdgeServersClient : EdgeServersClientDefault
    {
        /// <summary>
        /// Forwards both arguments unchanged to EdgeServersClientDefault, so its behaviour is
        /// exactly that of the base class.
        /// </summary>
        public EdgeServersClient(ConfigurationClientConfiguration configuration, IHttpClientFactory factory) : base(configuration, factory)
        {
        }

        /// <summary>
        /// Forwards only the configuration, matching the base constructor that takes no factory.
        /// </summary>
        public EdgeServersClient(ConfigurationClientConfiguration configuration) : base(configuration)
        {
        }
    }
}
