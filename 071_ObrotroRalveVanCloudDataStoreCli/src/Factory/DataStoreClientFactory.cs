/*
 * Hands out data store clients, caching one per control-plane key so repeat requests share a
 * client. Each new client uses the settings' URL, service name and service key in an in-memory
 * authentication profile.
 */
using System;
using System.Collections.Concurrent;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.RalveVan.Cloud.DataStore.Client.Factory;

public sealed class DataStoreClientFactory : IDataStoreClientFactory
{
    /// <summary>
    /// The current data store settings instance to operate on
    /// </summary>
    private readonly IDataStoreSettings _dataStore;

    /// <summary>
    /// Keyed by control-plane id, with "__default__" standing in for null.
    /// </summary>
    private readonly ConcurrentDictionary<string, IDataStoreClient> _clients = new();

    public DataStoreClientFactory(IDataStoreSettings dataStore)
    {
        _dataStore = dataStore ?? throw new ArgumentNullException(nameof(dataStore));
    }

    /// <inheritdoc />
    public IDataStoreClient CreateClient()
    {
        return CreateClient(null);
    }    
    /// <inheritdoc />
    public IDataStoreClient CreateClient(string controlPlane)
    {
        // The client argument is built before the lookup, but only the first client stored for a
        // key is ever returned.
        return _clients.GetOrAdd(controlPlane ?? "__default__", new DataStoreClient(_dataStore.Url.AbsoluteUri, controlPlane, new ObviNexAuthenticationProfile()
        {
            ServiceName = _dataStore.ServiceName,
            ServiceKey = _dataStore.ServiceKey,
            InMemoryOnly = true
        }, null));
    }
}
