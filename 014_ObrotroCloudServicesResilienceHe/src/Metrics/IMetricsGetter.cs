using System.Threading.Tasks;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Metrics
{
    public interface IMetricsGetter
    {
        /// <summary>
        /// The call waits for the sampling window, so it takes at least that long to finish.
        /// </summary>
        Task<double> GetCurrentProcessCpuAsync(int durationOfSamplingMilliseconds = 1500 /* wait 1.5 seconds to calculate the cpu usage */);

        /// <summary>
        /// Memory is sampled several times over the window instead of read once.
        /// </summary>
        Task<double> GetCurrentMemoryUsageAsync(int durationOfSamplingMilliseconds = 1000 /* wait 1.0 seconds to get actual memory usage */, 
                                                int memoryCheckCounts = 10);
    }
}
