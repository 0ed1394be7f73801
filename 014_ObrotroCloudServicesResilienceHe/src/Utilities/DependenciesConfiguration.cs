/*
 * Holds the list of dependency health-check settings whose connection details are still raw JSON
 * objects.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Newtonsoft.Json.Linq;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities
{
    public sealed class DependenciesConfiguration
    {
        public IList<HealthCheckSettings<JObject>> Settings { get; set; }
    }
}
