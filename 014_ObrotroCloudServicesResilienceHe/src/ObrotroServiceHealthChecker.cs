/*
 * Checks a service through fixed paths on the endpoint's scheme, host and port. It tries a status
 * connect path first. If that path returns 404 once, the instance falls back to a ping path for
 * all later checks. Any other non-success status is a failed attempt, as in the base HTTPS
 * checker.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.Logging;
using System.Net;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public sealed class ObrotroServiceHealthChecker: HttpsHealthChecker
    {
        private readonly Uri _pingEndpoint;
        private readonly Uri _connectEndpoint;
        /// <summary>
        /// Starts true and is only ever cleared. Once it is cleared, the connect path is never
        /// tried again by this instance.
        /// </summary>
        private bool _connectEndpointAvailable = true;

        public ObrotroServiceHealthChecker(HealthCheckSettings<HttpsSettings> settings, ILogger logger, HttpClient client) : base(settings, logger, client)
        {
            // Keeps only scheme, host and port, so any path in the configured endpoint is dropped
            // before the fixed paths are appended.
            var builder = new UriBuilder(Endpoint.Scheme, Endpoint.Host, Endpoint.Port).Uri;
            _pingEndpoint = new Uri(builder, "root/ping");
            _connectEndpoint = new Uri(builder, "root/status/connect");
        }

        protected override async Task MakeRequestAsync(CancellationToken cancellationToken)
        {
            if (_connectEndpointAvailable)
            {
                var connectResponse = await Client.GetAsync(_connectEndpoint, cancellationToken).ConfigureAwait(false);

                // Services that do not expose the connect endpoint return 'Not Found'; from then on only the
                // 'root/ping' endpoint is used.
                if (connectResponse.StatusCode == HttpStatusCode.NotFound)
                {
                    _connectEndpointAvailable = false;
                }
                else
                {
                    // A non-404 failure throws here and does not fall through to the ping request.
                    connectResponse.EnsureSuccessStatusCode();
                    return;
                }
            }

            var pingResponse = await Client.GetAsync(_pingEndpoint, cancellationToken).ConfigureAwait(false);
            pingResponse.EnsureSuccessStatusCode();
        }
    }
}
