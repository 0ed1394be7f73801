/*
 * Declares one health check: a cancellable asynchronous call producing a result, plus a
 * HealthCheckInterval timing value and a Product label.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public interface IServiceHealthChecker
    {
        Task<ServiceHealthCheckResult> CheckHealthAsync(CancellationToken cancellationToken = default(CancellationToken));
        TimeSpan HealthCheckInterval { get; }
        string Product { get; }
    }
}
