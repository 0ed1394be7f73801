/*
 * Error details with a nullable HTTP status, so a missing status stays null, not zero.
 */
using System.Net;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateSubscriptionErrorModel
    {
        public HttpStatusCode? StatusCode { get; set; }
        public string Message { get; set; }
        public string Detail { get; set; }
    }
}
