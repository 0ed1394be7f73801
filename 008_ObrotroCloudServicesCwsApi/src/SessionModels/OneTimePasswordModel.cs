/*
 * Carries one one-time password string, marked with Sanitize and capped at 8192 characters. It is
 * not Required, so null passes.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class OneTimePasswordModel
    {
        [Sanitize]
        [StringLength(8192)]
        public string OneTimePassword { get; set; }

        internal static OneTimePasswordModel Sample
        {
            get
            {
                // This is a fixed example value, built anew on each read.
                return new OneTimePasswordModel
                {
                    OneTimePassword = "Password@123!@$#"
                };
            }
        }
    }
}
