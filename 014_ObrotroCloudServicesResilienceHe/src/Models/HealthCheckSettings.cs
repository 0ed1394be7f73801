namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Models
{
    // Generic type because this class is used at multiple stages of the process (i.e. when parsing the
    // dependencies file and then while running the service)
    public sealed class HealthCheckSettings<T>
    {
        public string Component { get; set; }
        public T ConnectionSettings { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Defaults apply when the dependencies file leaves a field out.
        /// </summary>
        public int RequestsPerHealthCheck { get; set; } = 3;

        public int RequestTimeoutInMs { get; set; } = 15000;

        public int HealthCheckIntervalInSeconds { get; set; } = 60;

        public bool RequiredService { get; set; } = true;

        /// <summary>
        /// Copies every field except ConnectionSettings, which the caller provides in its converted
        /// form.
        /// </summary>
        public HealthCheckSettings<OtherT> ConvertTo<OtherT>(OtherT connectionSettings)
        {
            return new HealthCheckSettings<OtherT>
            {
                Component = Component,
                HealthCheckIntervalInSeconds = HealthCheckIntervalInSeconds,
                RequestsPerHealthCheck = RequestsPerHealthCheck,
                RequestTimeoutInMs = RequestTimeoutInMs,
                RequiredService = RequiredService,
                Type = Type,
                ConnectionSettings = connectionSettings
            };
        }
    }
}
