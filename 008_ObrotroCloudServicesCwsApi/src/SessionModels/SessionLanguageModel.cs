/*
 * Carries one required locale string, marked with Sanitize and Identifier, for setting a session's
 * language.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class SessionLanguageModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string Locale { get; set; }

        internal static SessionLanguageModel Sample
        {
            get
            {
                // The sample locale "en-US" matches the Locale in GetSessionResultModel.Sample.
                return new SessionLanguageModel
                {
                    Locale = "en-US"
                };
            }
        }
    }


}
