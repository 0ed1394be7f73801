/*
 * Carries an FtuUrl string and a security context string. The context is stored as text but tied
 * to an enum.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public sealed class ResourceProviderDetailsForTenantModel
    {
        [Sanitize]
        [UrlDataType]
        public string FtuUrl { get; set; }

        /// <summary>
        /// CustomEnum links this string to ResourceProviderSecurityContext with Required set. The
        /// sample stores the enum member's name through ToString, so Tenant becomes "Tenant".
        /// </summary>
        [CustomEnum(typeof(ResourceProviderSecurityContext), Required = true)]
        public string SecurityContext { get; set; }

        internal static ResourceProviderDetailsForTenantModel Sample
        {
            get
            {
                return new ResourceProviderDetailsForTenantModel
                {
                    FtuUrl = "https://myservice.service.example",
                    SecurityContext = ResourceProviderSecurityContext.Tenant.ToString()
                };
            }
        }
    }
}
