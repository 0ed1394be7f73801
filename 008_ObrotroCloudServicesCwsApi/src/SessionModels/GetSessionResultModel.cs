/*
 * Returns a session's state to a caller: its id, bearer token, lifetime, locale, customer list,
 * external provider claims and two flags. Only the strings and the customer list carry sanitizing
 * and validation attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class GetSessionResultModel
    {
        [Sanitize]
        [Identifier]
        public string SessionId { get; set; }

        [Sanitize]
        [StringLength(8192)]
        public string BearerToken { get; set; }

        /// <summary>
        /// LifeTime is a plain int with no unit fixed in this class. The sample uses 3600.
        /// </summary>
        public int LifeTime { get; set; }

        [Sanitize]
        [Identifier]
        public string Locale { get; set; }

        [Sanitize]
        public IEnumerable<SessionCustomerModel> CustomerList { get; set; }

        /// <summary>
        /// DictionaryContent marks the claims dictionary. Its values are typed object, so they can
        /// hold any kind of value.
        /// </summary>
        [DictionaryContent]
        public IDictionary<string, object> ExternalProviderClaims { get; set; }

        /// <summary>
        /// Both bool flags default to false when they are not set.
        /// </summary>
        public bool Internal { get; set; }

        public bool AutoOnboardingRequired { get; set; }

        internal static GetSessionResultModel Sample
        {
            get
            {
                // The sample leaves ExternalProviderClaims null. It builds its customer inline
                // instead of using SessionCustomerModel.Sample, so that customer's Geo stays null.
                return new GetSessionResultModel
                {
                    SessionId = "2ef71befc5ac474b87053c0afae751b8",
                    BearerToken = "cba38993-5882-45da-a632-1b9b24e8b5f8",
                    LifeTime = 3600,
                    Locale = "en-US",
                    CustomerList = new List<SessionCustomerModel>() {new SessionCustomerModel()
                        {
                            Name = "customer1",
                            DisplayName = "BVT Customer 1",
                            Nickname = "Customer 1",
                            OrgId = "0"
                        }},
                    Internal = false,
                    AutoOnboardingRequired = false
                };
            }
        }
    }
}
