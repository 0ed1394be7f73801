/*
 * Declares a factory method that returns a ServiceStateInfo.
 */
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities
{
    public interface IServiceStateFactory
    {
        ServiceStateInfo CreateServiceState();
    }
}
