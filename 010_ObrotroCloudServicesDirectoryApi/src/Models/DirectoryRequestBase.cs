namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// Shared target fields for every provider. Each request sets only the fields its provider uses
    /// and leaves the rest null.
    /// </summary>
    public class DirectoryRequestBase
    {
        /// <summary>
        /// Directory providers. Required.
        /// </summary>
        public IdentityProvider IdentityProvider { get; set; }

        /// <summary>
        /// Directory forest. Can be null.
        /// </summary>
        public string? Forest { get; set; }

        /// <summary>
        /// Directory domain. Can be null.
        /// </summary>
        public string? Domain { get; set; }

        /// <summary>
        /// Directory TenantId. Can be null.
        /// </summary>
        public string? TenantId { get; set; }
    }
}
