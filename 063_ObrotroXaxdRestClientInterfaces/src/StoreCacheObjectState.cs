using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// Defines the status of the object in the cache.
    /// </summary>
    public enum StoreCacheObjectState
    {
        /// <summary>
        /// Indicates that the Data Is requested and if not present fetch it by task.
        /// </summary>
        None,
        /// <summary>
        /// Indicates that there is no change in the stauts of the object with respect to the store, so use the cached data i.e. do not fetch the data from the store
        /// </summary>
        NotChanged,
        /// <summary>
        /// Indicates that the data has been updated at the store, so fetch the data again from the store and then use it.
        /// </summary>
        Updated,
        /// <summary>
        /// Indicates that the data has been deleted from the store but present in the cache.
        /// </summary>
        Deleted
    }
}
