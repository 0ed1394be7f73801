/*
 * Samples this process's CPU and memory use over a waiting period. CPU is the share of all cores
 * used during the wait. Memory is the average of several private-memory readings.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Metrics
{
    public sealed class MetricsGetter: IMetricsGetter
    {
        public async Task<double> GetCurrentProcessCpuAsync(int durationOfSamplingMilliseconds = 1500)
        {
            var startTime = DateTime.UtcNow;
            var startCpuUsage = Process.GetCurrentProcess().TotalProcessorTime;

            await Task.Delay(durationOfSamplingMilliseconds).ConfigureAwait(false);

            var endTime = DateTime.UtcNow;
            var endCpuUsage = Process.GetCurrentProcess().TotalProcessorTime;

            // For example, 3000 ms of CPU over 1500 ms on 4 cores gives 3000 / (4 * 1500) = 0.5.
            // The measured elapsed time is used instead of the requested duration, because the
            // delay can run longer.
            var cpuUsedMs = (endCpuUsage - startCpuUsage).TotalMilliseconds;
            var totalMsPassed = (endTime - startTime).TotalMilliseconds;
            return cpuUsedMs / (Environment.ProcessorCount * totalMsPassed);
        }

        public async Task<double> GetCurrentMemoryUsageAsync(int durationOfSamplingMilliseconds = 1000, int memoryCheckCounts = 10)
        {
            long memorySum = 0;
            for (var i = 0; i < memoryCheckCounts; i++)
            {
                var privateMemoryUsageBytes = Process.GetCurrentProcess().PrivateMemorySize64;
                memorySum += privateMemoryUsageBytes;

                // Integer division: 1000 ms over 10 samples waits 100 ms between readings.
                await Task.Delay(durationOfSamplingMilliseconds / memoryCheckCounts).ConfigureAwait(false);
            }

            // This is long division, so the average drops any fraction of a byte. A
            // memoryCheckCounts of zero skips the loop and throws DivideByZeroException here.
            return memorySum / memoryCheckCounts;
        }
}
}
