/*
 * Snapshot of one dependency check, serialized as JSON. Success is derived from Status. Both enums
 * serialize by name. The collector sets TaskStatus each time the result is read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Models
{
    public sealed class ServiceHealthCheckResult
    {
        public string Product { get; set; }

        public string Component { get; set; }

        /// <summary>
        /// Only the Healthy status counts as success. Unhealthy and Undetermined do not.
        /// </summary>
        public bool Success => Status == ServiceHealthStatus.Healthy;

        public int SubStatusCode { get; set; }

        public string LastErrorMessage { get; set; }

        public DateTime TimestampUtc { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ServiceHealthStatus Status { get; set; }

        /// <summary>
        /// This is the status of the collector's polling task, not of the checked service.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TaskStatus TaskStatus { get; set; }

        public bool RequiredService { get; set; }

}
}
