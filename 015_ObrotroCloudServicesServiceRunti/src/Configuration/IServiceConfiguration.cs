using Obrotro.CloudServices.ServiceRuntime.Logging;
using System;

namespace Obrotro.CloudServices.ServiceRuntime.Configuration
{
	/// <summary>
	/// Configuration settings for WorkspaceServices services.
	/// </summary>
	public interface IServiceConfiguration
    {
        /// <summary>
        /// Gets a configuration value using the name provided.
        /// </summary>
        /// <param name="name">the name.</param>
        /// <param name="configurationSection">The configuration section name.</param>
        /// <returns>The configurarion value.</returns>
        string GetSetting(string name, string? configurationSection = null);

        /// <summary>
        /// Gets throttle max requests.
        /// </summary>
        /// <returns>the value for max requests.</returns>
        long GetThrottleMaxRequests();

        /// <summary>
        /// Gets services throttle max requests.
        /// </summary>
        /// <returns>the value for max requests.</returns>
        long GetServicesThrottleMaxRequests();

        /// <summary>
        /// Gets service profiles throttle max requests.
        /// </summary>
        /// <returns>the value for max requests.</returns>
        long GetServiceProfilesThrottleMaxRequests();

        /// <summary>
        /// Gets throttle timespan.
        /// </summary>
        /// <returns>the timespan.</returns>
        TimeSpan GetThrottleTimeSpan();

        /// <summary>
        /// Gets throttle cache memory limit megabytes.
        /// </summary>
        /// <returns>the value for memory limit in Megabytes.</returns>
        int GetThrottleCacheMemoryLimitMegabytes();

        /// <summary>
        /// Gets throttle cache memory percentage limit.
        /// </summary>
        /// <returns>the percentage of physical memory a cacahe can consume</returns>
        int GetThrottlePhysicalMemoryLimitPercentage();

        /// <summary>
        /// Gets throttle polling interval.
        /// </summary>
        /// <returns>the polling interval.</returns>
        TimeSpan GetThrottlePollingInterval();

        /// <summary>
        /// Gets the service name.
        /// </summary>
        /// <returns>The service name.</returns>
        string GetServiceName();

		/// <summary>
		/// The logging config.
		/// </summary>
		ILoggingConfiguration LoggingConfiguration { get; }
    }
}
