namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Used by defined the operation scope on the Key. It can either be attachment or secret or audit or key itself
    /// </summary>
    public enum HierarchicalKeyMultiValueKeyOperationScope 
    {
        /// <summary>
        /// Operation scope will be to perform a crud operation on the Key
        /// </summary>
        Key,

        /// <summary>
        /// Operation scope attachment to perform the operation on attachment
        /// </summary>
        Attachment,

        /// <summary>
        /// Operation scope audit to perform the operation on audits
        /// </summary>
        Audit,

        /// <summary>
        /// Operation scope Secret to perform the operation on secrets
        /// </summary>
        Secret
    }
}
