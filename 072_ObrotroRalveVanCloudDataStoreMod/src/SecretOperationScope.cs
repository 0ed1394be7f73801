namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Narrower than the key operation scope: only secrets and audits.
    /// </summary>
    public enum SecretOperationScope
    {
        /// <summary>
        /// Secret operation scope to perform the operation on secrets
        /// </summary>
        Secret,

        /// <summary>
        /// Secret operation scope to perform the operation on audits
        /// </summary>
        Audit
    }
}
