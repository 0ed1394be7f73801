/*
 * Declares a collector that is started with an optional cancellation token and later asked for its
 * health check results.
 */
using System.Collections.Generic;
using System.Threading;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public interface IHealthCheckCollector
    {
        void Start(CancellationToken token = default(CancellationToken));
        IEnumerable<ServiceHealthCheckResult> GetResults();
    }
}
