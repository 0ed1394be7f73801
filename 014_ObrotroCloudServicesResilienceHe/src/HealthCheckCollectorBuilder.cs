/*
 * Collects health checkers in the order they are added and builds a collector over them. It also
 * exposes the parsed dependency settings, which extension methods read to create checkers.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public sealed class HealthCheckCollectorBuilder: IHealthCheckCollectorBuilder
    {
        public DependenciesConfiguration Dependencies { get; }

        /// <summary>
        /// Build passes this same list, not a copy, to the collector.
        /// </summary>
        private readonly IList<IServiceHealthChecker> _healthCheckers = new List<IServiceHealthChecker>();

        public HealthCheckCollectorBuilder(DependenciesConfiguration dependencies)
        {
            Dependencies = dependencies;
        }

        public IHealthCheckCollectorBuilder WithHealthChecker(IServiceHealthChecker healthChecker)
        {
            _healthCheckers.Add(healthChecker);
            // Returns itself so registrations can be chained.
            return this;
        }

        public IHealthCheckCollector Build()
        {
            return new HealthCheckCollector(_healthCheckers);
        }
    }
}
