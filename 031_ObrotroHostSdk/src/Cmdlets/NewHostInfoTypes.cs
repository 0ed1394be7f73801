/*
 * Plain data holders for a storage entry (a description plus a path array) and a job that starts
 * with an empty string-keyed map of those entries.
 */
using System.Collections.Generic;

namespace Obrotro.Host.Sdk.Cmdlets
{
    public class NewStorageInfo
    {
        public string Description { get; set; }
        public string[] StoragePath { get; set; }
    }

    public class NewStorageJobInfo
    {
        public NewStorageJobInfo()
        {
            this.StorageDefinitions = new Dictionary<string, NewStorageInfo>();
        }

        public IDictionary<string, NewStorageInfo> StorageDefinitions { get; private set; }
    }
}
