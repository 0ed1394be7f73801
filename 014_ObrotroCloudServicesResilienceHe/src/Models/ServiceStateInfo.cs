using System;
using System.Globalization;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Models
{
    public sealed class ServiceStateInfo
    {
        /// <summary>
        /// ServerTimestamp is taken when the object is created, not when it is serialized.
        /// </summary>
        public string Product { get; set; } = "CC";

        public string Component { get; set; }

        public string Version { get; set; }

        public string Commit { get; set; }

        public string Branch { get; set; }

        public string BuildTimestamp { get; set; }
        public string ServerTimestamp { get; set; } = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

        public int SchemaVersion { get; set; } = 4;

        /// <summary>
        /// This holds the correlation id from CWC. This can be null. This will allows us to query everything from 
        /// heartbeat to our metrics via correlation to. Users will need to tie the heartbeat ID however they get it
        /// to the CWC diagnostic info to get started.
        /// </summary>
        public string CorrelationId { get; set; }

        /// <summary>
        /// A fixed sample instance; a new object is built on each access.
        /// </summary>
        public static ServiceStateInfo Example => new ServiceStateInfo
        {
            Product = "iws",
            Component = "notification",
            Version = "1.93.0",
            Commit = "0c972d37e55dd660c156ff8802b3d4bf302ae3d9",
            Branch = "develop",
            BuildTimestamp = "2019-04-16T11:35:03Z",
            ServerTimestamp = "2019-04-16T11:35:03Z",
            CorrelationId = "5F290C68-E77A-470E-9A81-CB8349CE08B9"
        };
    }
}
