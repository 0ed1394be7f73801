/*
 * Maps the introspection_endpoint member of an OpenID configuration JSON document onto
 * IntrospectionEndpoint through Newtonsoft's JsonProperty name.
 */
using Newtonsoft.Json;

namespace Obrotro.CloudServices.Cws.Api.OktaModels
{
    public sealed class OktaWellKnownOpenIdConfigurationModel
    {
        [JsonProperty("introspection_endpoint")]
        public string IntrospectionEndpoint { get; set; }

        public static OktaWellKnownOpenIdConfigurationModel Sample
        {
            get
            {
                // The {baseUrl} braces are literal text in this sample. Nothing in this class
                // substitutes them.
                return new OktaWellKnownOpenIdConfigurationModel
                {
                    IntrospectionEndpoint = "https://{baseUrl}/introspect"
                };
            }
        }
    }
}
