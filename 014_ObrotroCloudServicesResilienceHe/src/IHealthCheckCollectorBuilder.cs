/*
 * Declares a fluent builder: WithHealthChecker returns the builder so registrations can chain,
 * Dependencies exposes configuration, and Build yields a collector.
 */
using Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public interface IHealthCheckCollectorBuilder
    {
        DependenciesConfiguration Dependencies { get; }
        IHealthCheckCollectorBuilder WithHealthChecker(IServiceHealthChecker healthChecker);
        IHealthCheckCollector Build();
    }
}
