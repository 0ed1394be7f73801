/*
 * Exposes read-only settings: an endpoint Uri plus a service name and a service key.
 */
using System;

namespace Obrotro.RalveVan.Cloud.DataStore.Client.Factory
{
    public interface IDataStoreSettings
    {
        Uri Url { get; }
        public string ServiceName { get; }
        public string ServiceKey { get; }
    }
}
