/*
 * Describes what a session-creation request returns: identifiers, bearer token, lifetime, locale,
 * the customers available to the caller and claims from an external provider. None of the
 * properties carry validation attributes.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class CreateSessionResultModel
    {
        public string SessionId { get; set; }

        public string Locale { get; set; }

        public string BearerToken { get; set; }

        /// <summary>
        /// A plain int with no range check, so zero or negative values pass through as given.
        /// </summary>
        public int LifeTime { get; set; }

        public IEnumerable<SessionCustomerModel> CustomerList { get; set; }

        public IDictionary<string, object> ExternalProviderClaims { get; set; }

        public bool Internal { get; set; }

        /// <summary>
        /// If auto-onboarding is enabled and the user isn't onboarded, this flag will be set to true.
        /// If the user is already provisioned, this flag will always be false.
        /// </summary>
        public bool AutoOnboardingRequired { get; set; }

        /// <summary>
        /// Returns a fresh instance on each read, with one customer entry. ExternalProviderClaims
        /// stays null in the sample, so code that reads it must handle a missing dictionary.
        /// </summary>
        internal static CreateSessionResultModel Sample
        {
            get
            {
                return new CreateSessionResultModel
                {
                    SessionId = "2ef71befc5ac474b87053c0afae751b8",
                    BearerToken = "cba38993-5882-45da-a632-1b9b24e8b5f8",
                    LifeTime = 3600,
                    Locale = "en-US",
                    Internal = false,
                    AutoOnboardingRequired = false,
                    CustomerList = new List<SessionCustomerModel>
                {
                    new SessionCustomerModel
                    {
                        Name = "customer1",
                        DisplayName = "BVT Customer 1",
                        Nickname = "Customer 1",
                        OrgId = "0"
                    }
                }
                };
            }
        }
    }
}
