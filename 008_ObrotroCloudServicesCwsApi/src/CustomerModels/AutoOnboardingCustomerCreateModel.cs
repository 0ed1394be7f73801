/*
 * Describes the request body for automatic customer onboarding. It carries a geography,
 * organization and person identifiers, an OpenID token and the accepted terms-of-service version,
 * with sanitizing and validation attributes on most properties.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    public sealed class AutoOnboardingCustomerCreateModel
    {
        public string Geo { get; set; }

        [Sanitize]
        [OrgId]
        public string OrgId { get; set; }

        [Sanitize]
        [PersonId]
        public string PersonId { get; set; }

        /// <summary>
        /// Geo and OpenIdToken carry no attributes, so attribute-driven validation leaves them
        /// unchecked.
        /// </summary>
        public string OpenIdToken { get; set; }

        /// <summary>
        /// Required with AllowEmptyStrings set to false rejects null, empty and whitespace-only
        /// values.
        /// </summary>
        [Sanitize]
        [Required(AllowEmptyStrings = false)]
        [VersionType]
        public string AcceptedTermsOfServiceVersion { get; set; }

        internal static AutoOnboardingCustomerCreateModel Sample
        {
            get
            {
                return new AutoOnboardingCustomerCreateModel()
                {
                    Geo = "us",
                    OrgId = "5103152", 
                    PersonId = "12292906",
                    OpenIdToken = "<OpenIdToken>",
                    AcceptedTermsOfServiceVersion = "1.0",
                };
            }
        }
    }
}
