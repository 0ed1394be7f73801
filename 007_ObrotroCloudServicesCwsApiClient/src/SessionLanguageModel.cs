/*
 * Carries a locale string that data-annotation validation requires to be non-empty.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class SessionLanguageModel
    {
        [Required]
        public string Locale { get; set; }
    }
}
