/*
 * Holds IdpConfigId, which Newtonsoft writes and reads under the JSON name idp_config_id.
 */
using Newtonsoft.Json;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public class ObviNexExtensions
    {
        [JsonProperty("idp_config_id")]
        public string IdpConfigId { get; set; }
    }
}
