/*
 * Carries the fields a client posts to open a session. DataAnnotations marks AuthorizationCode and
 * RedirectUri as required, ClientId has no validation, and OrgId is optional but checked by the
 * OrgId attribute.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class CreateSessionModel
    {
        [Required]
        public string AuthorizationCode { get; set; }

        public string ClientId { get; set; }

        [Required]
        public string RedirectUri { get; set; }

        [Sanitize]
        [ApiModels.Validation.OrgIdAttribute]
        public string OrgId { get; set; }
        /// <summary>
        /// Builds a new, fully populated instance on each read, so a caller can change the result
        /// without affecting later samples.
        /// </summary>
        internal static CreateSessionModel Sample
        {
            get
            {
                return new CreateSessionModel
                {
                    AuthorizationCode = "1-las-076f684b-9525-40b4-86ff-a3ff5a93cedc",
                    ClientId = "<client-id>",
                    RedirectUri = "https://secure.workspace.example",
                    OrgId = "51024569"
                };
            }
        }
    }
}
