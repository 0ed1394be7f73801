/*
 * Carries the redirect URI for connector creation, required and checked by the LongString
 * attribute; the location value in the sample's query string matches ConnectorModel.Sample's
 * Location.
 */
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.Connectors
{
    public class ConnectorMetadataModel
    {
        [Required]
        [LongString]
        public string CreationRedirectUri { get; set; }

        internal static ConnectorMetadataModel Sample
        {
            get
            {
                return new ConnectorMetadataModel
                {
                    CreationRedirectUri = "https://redirect.uri?location=6DBA3EAE-4286-47BF-A5E9-91C550698943"
                };
            }
        }
    }
}
