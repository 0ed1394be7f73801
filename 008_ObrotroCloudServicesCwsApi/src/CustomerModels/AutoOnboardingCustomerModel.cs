/*
 * Carries the onboarding data of a customer without any token: geography, organization and person
 * identifiers, and the accepted terms-of-service version. Every string except Geo carries Sanitize
 * and validation attributes.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    public sealed class AutoOnboardingCustomerModel
    {
        public string Geo { get; set; }

        [Sanitize]
        [OrgId]
        public string OrgId { get; set; }

        [Sanitize]
        [PersonId]
        public string PersonId { get; set; }

        [Sanitize]
        [Required(AllowEmptyStrings = false)]
        [VersionType]
        public string AcceptedTermsOfServiceVersion { get; set; }

        /// <summary>
        /// Each read builds a fresh instance, so a caller may change the returned sample without
        /// affecting later reads.
        /// </summary>
        internal static AutoOnboardingCustomerModel Sample
        {
            get
            {
                return new AutoOnboardingCustomerModel()
                {
                    Geo = "US",
                    OrgId = "51093152", 
                    PersonId = "12292906",
                    AcceptedTermsOfServiceVersion = "1.0",
                };
            }
        }
    }
}
