/*
 * Groups an identity provider type with forest, domain and tenant id values.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class DirectoryContext
    {
        public IdentityProviderType IdentityProvider { get; set; }
        public string Forest { get; set; }
        public string Domain { get; set; }
        public string TenantId { get; set; }
    }
}
