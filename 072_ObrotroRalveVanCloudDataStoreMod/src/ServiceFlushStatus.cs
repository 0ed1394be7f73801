using System;
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// One result per store flushed; Error is filled only when Flushed is false.
    /// </summary>
    public sealed class ServiceFlushStatus
    {
        /// <summary>
        /// Type of the data store to which this result belongs
        /// </summary>
        public string DataStoreType { get; set; }

        /// <summary>
        /// Name of the data store to which this result belongs
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Returns true if the data store name and subname have been flushed
        /// </summary>
        public bool Flushed { get; set; }

        /// <summary>
        /// The error if the service store could not be flushed
        /// </summary>
        public Dictionary<string, object> Error { get; set; }
    }
}
