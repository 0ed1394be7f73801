namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Standard cache settings.
    /// </summary>
    /// <remarks>
    /// This interface only supports strings as keys, <see cref="ICacheEx{TKey, TValue}"/> for more information.
    /// </remarks>
    public interface ICacheExSettings
    {
        /// <summary>
        /// The connection string for accessing the underlying cache.
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// The time the item is allowed to be cached in minutes.
        /// </summary>
        int TimeToLiveInMinutes { get; set; }
    }
}
