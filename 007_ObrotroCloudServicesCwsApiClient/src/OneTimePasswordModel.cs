/*
 * Carries a one-time password that data-annotation validation requires.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class OneTimePasswordModel
    {
        [Required]
        public string OneTimePassword { get; set; }

    }
}
