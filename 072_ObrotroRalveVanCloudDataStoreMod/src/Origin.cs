/*
 * Marks where a returned item came from: the store, memory or Redis.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public enum Origin
    {
        DataStore,
        InMemoryCache,
        RedisCache,
    }
}
