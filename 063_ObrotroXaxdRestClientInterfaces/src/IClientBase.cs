using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// interface for helper to create http client
    /// </summary>
    public interface IClientBase
    {
        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        ClientConfiguration Configuration { get; set; }

        /// <summary>
        /// Sets the connection lease.
        /// </summary>
        /// <param name="connectionLeastTimeoutSeconds"></param>
        void SetConnectionLease(int connectionLeastTimeoutSeconds);

        /// <summary>
        /// Create an instance of an HttpClient with additional configurations applied.
        /// </summary>
        Task<HttpClient> CreateHttpClientAsync(CancellationToken token);
    }
}
