/*
 * Base for dependency checkers. A check makes up to RequestsPerHealthCheck attempts, each under a
 * per-request timeout policy, and reports Healthy on the first attempt that doesn't throw. If
 * every attempt fails, it reports Unhealthy with the last error message and logs that result as
 * JSON at error level. The constructor validates the shared settings and then calls the derived
 * ValidateConnectionSettings before any derived constructor code runs.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.Logging;
using Newtonsoft.Json;
using Polly;
using Polly.Timeout;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public abstract class ServiceHealthCheckerBase<T> : IServiceHealthChecker
    {
        protected readonly HealthCheckSettings<T> _settings;

        private readonly AsyncTimeoutPolicy _timeout;
        private readonly ILogger _logger;

        public abstract string Product { get; }

        protected abstract Task MakeRequestAsync(CancellationToken cancellationToken);
        protected abstract void ValidateConnectionSettings(T connectionSettings);

        /// <summary>
        /// For example, with three attempts where the first two time out and the third succeeds,
        /// one Healthy result is returned and nothing is logged. Attempts run back to back with no
        /// delay between them.
        /// </summary>
        public async Task<ServiceHealthCheckResult> CheckHealthAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            string lastErrorMessage = null;

            for (var i = 0; i < _settings.RequestsPerHealthCheck; i++)
            {
                try
                {
                    await MakeRequestWithTimeoutAsync(cancellationToken).ConfigureAwait(false);
                    return CreateResult(true, null);
                }
                catch (Exception ex)
                {
                    // Every exception, including timeouts and cancellation, counts as a failed
                    // attempt. Only the last message is kept.
                    lastErrorMessage = ex.Message;
                }
            }

            var result = CreateResult(false, lastErrorMessage);
            _logger.Write(JsonConvert.SerializeObject(result), LoggingLevel.Error);
            return result;
        }

        /// <summary>
        /// Healthy results get SubStatusCode 200, and failed checks get 521.
        /// </summary>
        private ServiceHealthCheckResult CreateResult(bool healthy, string errorMessage)
        {
            return new ServiceHealthCheckResult
            {
                Product = Product,
                Component = _settings.Component,
                Status = healthy ? ServiceHealthStatus.Healthy : ServiceHealthStatus.Unhealthy,
                SubStatusCode = healthy ? (int)HttpStatusCode.OK : 521,
                LastErrorMessage = errorMessage,
                TimestampUtc = DateTime.UtcNow,
                RequiredService = _settings.RequiredService,
            };
        }
        /// <summary>
        /// The collector waits this long between checks.
        /// </summary>
        public TimeSpan HealthCheckInterval => TimeSpan.FromSeconds(_settings.HealthCheckIntervalInSeconds);

        protected ServiceHealthCheckerBase(HealthCheckSettings<T> settings, ILogger logger)
        {
            // The settings are stored before validation, but a derived class's own fields are not
            // set yet when ValidateConnectionSettings runs.
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            ValidateHealthCheckSettings(settings);
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _timeout = GetTimeoutPolicy(settings.RequestTimeoutInMs);
        }

        private async Task MakeRequestWithTimeoutAsync(CancellationToken cancellationToken)
        {
            // The Polly timeout passes its own token into MakeRequestAsync and throws
            // TimeoutRejectedException when the limit is reached. CheckHealthAsync catches it like
            // any other failure.
            await _timeout.ExecuteAsync(
                async (token) =>
                {
                    await MakeRequestAsync(token).ConfigureAwait(false);
                }, cancellationToken)
                .ConfigureAwait(false);
        }

        private AsyncTimeoutPolicy GetTimeoutPolicy(int timeoutInMs)
        {
            return Policy.TimeoutAsync(TimeSpan.FromMilliseconds(timeoutInMs));
        }

        /// <summary>
        /// The checks enforce these rules: Component is not blank, RequestsPerHealthCheck is
        /// between 1 and 20, the timeout is positive, and the interval is at most 300 seconds.
        /// </summary>
        private void ValidateHealthCheckSettings(HealthCheckSettings<T> settings)
        {
            if (string.IsNullOrWhiteSpace(settings.Component))
            {
                throw new ArgumentNullException("Component name must not be null or empty");
            }

            if (settings.RequestsPerHealthCheck < 1 || settings.RequestsPerHealthCheck > 20)
            {
                throw new ArgumentOutOfRangeException("RequestsPerHealthCheck must be between 1 and 20");
            }

            if (settings.RequestTimeoutInMs <= 0)
            {
                throw new ArgumentOutOfRangeException("RequestTimeoutInMs must be greater than zero");
            }

            if (settings.HealthCheckIntervalInSeconds > 300)
            {
                throw new ArgumentOutOfRangeException("HealthCheckIntervalInSeconds must not be greater than 300 (5 minutes)");
            }

            ValidateConnectionSettings(settings.ConnectionSettings);
        }
    }
}
