/*
 * Reports one failed subscription creation as an optional HTTP status plus message and detail
 * text. StringLength caps each text field at 8 * 1024 = 8192 characters.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    public sealed class CreateSubscriptionErrorModel
    {
        /// <summary>
        /// Nullable so an error can be reported without a status; the error in the batch result
        /// sample leaves it null.
        /// </summary>
        public HttpStatusCode? StatusCode { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string Message { get; set; }
        [Sanitize]
        [StringLength(8 * 1024)]
        public string Detail { get; set; }

        internal static CreateSubscriptionErrorModel Sample
        {
            get
            {
                return new CreateSubscriptionErrorModel
                {
                    StatusCode = HttpStatusCode.ServiceUnavailable,
                    Message = "An error has occurred creating a subscription",
                    Detail = "Service Unavailable"                    
                };
            }
        }
    }
}
