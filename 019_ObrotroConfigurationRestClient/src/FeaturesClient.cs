/*
 * Maps the Features endpoints onto sync and async method pairs. Each async method only picks a
 * verb, a path under Features and optional query pairs, then lets CallAsync send the request and
 * read the typed reply. None of these calls sends a body. Each synchronous method blocks on its
 * async twin, so it cannot be cancelled, and GetResult rethrows failures unwrapped.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>The features client the factories hand out: each call goes to Features[/...] under the API base.</summary>
    public class FeaturesClient : ConfigurationClientBase, IFeaturesClient
    {
        public FeaturesClient(ConfigurationClientConfiguration configuration, IHttpClientFactory factory) : base(configuration, factory)
        {
        }

        public FeaturesClient(ConfigurationClientConfiguration configuration) : base(configuration)
        {
        }

        public virtual Features GetFeatures(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetFeaturesAsync(x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// GET Features returns the whole set as one Features object, whose JSON members are kept
        /// open in Properties.
        /// </summary>
        public virtual Task<Features> GetFeaturesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Features>(HttpMethod.Get, "Features", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual bool ResetEnabledFeatures(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => ResetEnabledFeaturesAsync(x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends POST to Features/$reset with a null body and reads the reply as a bool.
        /// </summary>
        public virtual Task<bool> ResetEnabledFeaturesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<bool>(HttpMethod.Post, "Features/$reset", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual Feature GetFeature(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetFeatureAsync(id, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// The id passes through Segment before joining the path, for example "Features/" +
        /// Segment(id).
        /// </summary>
        public virtual Task<Feature> GetFeatureAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Feature>(HttpMethod.Get, "Features/" + Segment(id), null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual bool ReportServiceNotIdle(string serviceName, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => ReportServiceNotIdleAsync(serviceName, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// serviceName travels as the query pair serviceName, not in the path or the body, and the
        /// reply is read as a bool.
        /// </summary>
        public virtual Task<bool> ReportServiceNotIdleAsync(string serviceName, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<bool>(HttpMethod.Post, "Features/$reportServiceNotIdle", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("serviceName", serviceName));
    }
}
