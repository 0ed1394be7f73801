namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    /// <summary>
    /// One key to fetch in a bulk request, with its own cache setting.
    /// </summary>
    public sealed class DocumentBulkQuery
    {
        /// <summary>
        /// Gets or sets the key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets a value whether to skip the cache.
        /// </summary>
        public bool SkipCache { get; set; }
    }
}
