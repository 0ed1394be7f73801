/*
 * Defines three health states; Undetermined is a separate value from both Healthy and Unhealthy.
 */
namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Models
{
    public enum ServiceHealthStatus
    {
        Healthy,
        Unhealthy,
        Undetermined,
    }
}
