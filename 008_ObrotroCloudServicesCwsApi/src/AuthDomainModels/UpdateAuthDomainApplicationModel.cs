/*
 * Holds the fields for updating an auth domain's application settings: a required identifier name
 * plus required Permission and Resources strings, each capped at 8192 characters by StringLength.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using Obrotro.CloudServices.Cws.Api.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public sealed class UpdateAuthDomainApplicationModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string Permission { get; set; }

        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string Resources { get; set; }

        internal static UpdateAuthDomainApplicationModel Sample
        {
            get
            {
                // The values come from AzureAdApplicationsHelper.DefaultApp(false) and
                // AzureAdResources.Microsoft_Graph, so the sample follows whatever those return
                // rather than fixed text.
                return new UpdateAuthDomainApplicationModel
                {
                    Name = "Acme",
                    Permission = AzureAdApplicationsHelper.DefaultApp(false),
                    Resources = AzureAdResources.Microsoft_Graph.ToString()
                };
            }
        }
    }
}
