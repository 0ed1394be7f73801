using System;
using System.Linq;
using System.Net;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Wraps Cws Api exceptions with a strongly-typed data contract to enable interservice communication
    /// </summary>
    [Serializable]
    public class CwsIdentityException : Exception
    {
        /// <summary>
        /// The "detail" field in the API exception
        /// </summary>
        public string Detail { get; private set; }
        
        /// <summary>
        /// The status code of the API exception. Could be null.
        /// </summary>
        public HttpStatusCode? StatusCode { get; private set; }
        
        /// <summary>
        /// Creates a CwsIdentityException
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        /// <param name="statusCode"></param>
        /// <param name="innerException"></param>
        public CwsIdentityException(string message, string detail, HttpStatusCode? statusCode, Exception innerException) :
            base(message, innerException)
        {
            // Used when wrapping a caught failure; statusCode may be null when no HTTP status is
            // known.
            Detail = detail;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Creates a CwsIdentityException from an CWS API error, per their contract.
        /// </summary>
        /// <param name="code">Error code returned from the service.</param>
        /// <param name="message">Error message returned from the service.</param>
        /// <param name="detail">Returned when additional error details exist.</param>
        public CwsIdentityException(int code, string message, string detail)
            : base(message)
        {
            Detail = detail;
            // The service's numeric error code is cast directly to HttpStatusCode, so a code
            // outside the enum's named values is kept as its number, and this constructor never
            // leaves StatusCode null.
            StatusCode = (HttpStatusCode) code;
        }
    }

    /// <summary>
    /// The serializable error details of a CWS error
    /// </summary>
    public class CwsExceptionDetails
    {
        /// <summary>
        /// Error code returned from the Cws service.
        /// </summary>
        public int Code;

        /// <summary>
        /// Error message returned from the Cws service.
        /// </summary>
        public string Message;

        /// <summary>
        /// Returned when additional error details exist.
        /// </summary>
        public string Detail;
    }
}
