using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    /// <summary>
    /// Same shape as CreateSessionResultModel, plus OpenIdToken. A change made to one of these
    /// models does not carry over to the other.
    /// </summary>
    public sealed class GetSessionModel
    {
        public string SessionId { get; set; }

        public string BearerToken { get; set; }

        /// <summary>
        /// From an OIDC login, bearer token is sent to the client as id_token.
        /// </summary>
        public string OpenIdToken { get; set; }

        /// <summary>
        /// The example value 3600 matches the lifetime used in the create response.
        /// </summary>
        public int LifeTime { get; set; }

        public string Locale { get; set; }

        /// <summary>
        /// CustomerList may be null, because it has no default.
        /// </summary>
        public IEnumerable<SessionCustomerModel> CustomerList { get; set; }

        public IDictionary<string, object> ExternalProviderClaims { get; set; }

        public bool Internal { get; set; }

        /// <summary>
        /// If auto-onboarding is enabled and the user isn't onboarded, this flag will be set to true.
        /// If the user is already provisioned, this flag will always be false.
        /// </summary>
        public bool AutoOnboardingRequired { get; set; }

        /// <summary>
        /// ExternalProviderClaims is left null in this example.
        /// </summary>
        internal static GetSessionModel Sample
        {
            get
            {
                return new GetSessionModel
                {
                    SessionId = "2ef71befc5ac474b87053c0afae751b8",
                    BearerToken = "cba38993-5882-45da-a632-1b9b24e8b5f8",
                    OpenIdToken = "0ee92305-5dba-45e3-860c-f2528d4f268c",
                    LifeTime = 3600,
                    Locale = "en-US",
                    CustomerList = new List<SessionCustomerModel>
                    {
                        new SessionCustomerModel
                        {
                            Name = "customer1",
                            DisplayName = "BVT Customer 1",
                            Nickname = "Customer 1",
                            OrgId = "0"
                        }
                    },
                    Internal = false,
                    AutoOnboardingRequired = false
                };
            }
        }
    }
}
