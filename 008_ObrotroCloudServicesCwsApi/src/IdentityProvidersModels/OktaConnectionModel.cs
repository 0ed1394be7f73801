/*
 * Okta connection data in three shapes. The input carries API token, client id, client secret and
 * domain, each sanitized and Identifier-checked but none required. One result holds a flag per
 * input field, and another holds two key strings named for the API token and the client secret.
 */
using Obrotro.CloudServices.ApiModels.Validation;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    public sealed class OktaAthenaConnectionResultModel
    {
        public string ApiTokenKey { get; set; }
        public string ClientSecretKey { get; set; }
    }

    public sealed class OktaConnectionModel
    {
        [Sanitize]
        [Identifier]
        public string OktaApiToken { get; set; }

        [Sanitize]
        [Identifier]
        public string OktaClientId { get; set; }

        [Sanitize]
        [Identifier]
        public string OktaClientSecret { get; set; }

        [Sanitize]
        [Identifier]
        public string OktaDomain { get; set; }

        public static OktaConnectionModel Sample => new OktaConnectionModel()
        {
            OktaApiToken = "token",
            OktaClientId = "client",
            OktaClientSecret = "secret",
            OktaDomain = "domain",
        };
    }

    public sealed class OktaResultModel
    {
        public bool ValidApiToken { get; set; }
        public bool ValidClientId { get; set; }
        public bool ValidClientSecret { get; set; }
        public bool ValidDomain { get; set; }
        /// <summary>
        /// The sample mixes true and false to show that each field is reported on its own.
        /// </summary>
        public static OktaResultModel Sample => new OktaResultModel()
        {
            ValidApiToken = true,
            ValidClientId = true,
            ValidClientSecret = false,
            ValidDomain = false
        };
    }
}
