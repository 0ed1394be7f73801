namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Net;

    /// <summary>
    /// A failed Identity API call: the reason phrase as message, the body the service returned as
    /// detail, and the HTTP status.
    /// </summary>
    public class IdentityException : Exception
    {
        public IdentityException(string message, string detail, HttpStatusCode statusCode) : base(message)
        {
            Detail = detail;
            StatusCode = statusCode;
        }

        public string Detail { get; }

        public HttpStatusCode StatusCode { get; }
    }
}
