/*
 * Holds the directory context from a token: forest, domain, tenant id and identity provider.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class DirectoryContextClaim
    {
        public string Forest { get; set; }
        public string Domain { get; set; }
        public string TenantId { get; set; }
        public string IdentityProvider { get; set; }
    }
}
