/*
 * Holds the service names and the URI template whose placeholder each name replaces when addresses
 * are built.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.ObviNexService
{
    public class ObviNexServiceSettings
    {
        public IEnumerable<string> Services { get; set; }
        public string ServiceUriTemplate { get; set; }
    }
}
