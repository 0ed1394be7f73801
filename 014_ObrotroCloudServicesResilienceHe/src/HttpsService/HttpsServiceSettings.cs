/*
 * Connection settings model that the HttpsService dependency entries deserialize into.
 */
namespace Obrotro.CloudServices.Resilience.HealthMonitoring.HttpsService
{
    public class HttpsServiceSettings
    {
        public string Uri { get; set; }
    }
}
