namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Used by Audit and secrets to decide what fields are returned in HierarchicalKeyMultiValue response
    /// </summary>
    public enum HierarchicalKeyMultiValueKeyOutputFormat
    {
        /// <summary>
        /// Used to return all valid properties
        /// </summary>
        Full,
        /// <summary>
        /// Used to return all valid properties except the sensitive data
        /// </summary>
        PartialMetadata,
        /// <summary>
        /// Used to return only the Value property
        /// </summary>
        OnlyData,
        // The key-value client's (071) response shapes, sent by name as the outputFormat query value.
        v1,
        Hierarchical,
        KeyValuePairsJToken,
        ValueOnly,
        FullKeyName
    }
}
