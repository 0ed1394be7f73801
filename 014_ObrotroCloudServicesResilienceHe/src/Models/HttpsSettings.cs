/*
 * Connection details for an HTTPS checker: a product label and an absolute endpoint.
 */
namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Models
{
    public class HttpsSettings
    {
        public string Product { get; set; }
        public string Endpoint { get; set; }
    }
}
