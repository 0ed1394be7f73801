/*
 * Exception that carries a reason, an optional detail and an optional HTTP status code alongside
 * the message and inner exception. It keeps these values across binary serialization.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Serializable]
    public class ServiceDetailsException : Exception
    {
        public ServiceDetailsException(string reason, string message, string detail, HttpStatusCode? statusCode, Exception innerException) : base(message, innerException)
        {
            Reason = reason;
            Detail = detail;
            StatusCode = statusCode;
        }
        /// <summary>
        /// This overload leaves Detail null.
        /// </summary>
        public ServiceDetailsException(string reason, string message, HttpStatusCode? statusCode, Exception innerException) : base(message, innerException)
        {
            Reason = reason;
            StatusCode = statusCode;
        }
        /// <summary>
        /// Rebuilds the three extra values from the names GetObjectData writes, so the names must
        /// match on both sides.
        /// </summary>
        protected ServiceDetailsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Reason = info.GetString("Reason");
            Detail = info.GetString("Detail");
            // A null StatusCode is written as a boxed null; GetValue returns that null so it is restored.
            var statusCode = info.GetValue("StatusCode", typeof(int));
            // A stored value goes through Convert.ToInt32 before the cast, so a stored 404 becomes
            // HttpStatusCode.NotFound.
            StatusCode = statusCode == null ? (HttpStatusCode?)null : (HttpStatusCode)Convert.ToInt32(statusCode);
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first so the message and inner exception survive alongside the
            // extra values.
            base.GetObjectData(info, context);
            info.AddValue("Reason", Reason);
            info.AddValue("Detail", Detail);
            // Stored typed as int; the read side uses GetValue so a null is restored too.
            info.AddValue("StatusCode", StatusCode, typeof(int));
        }

        /// <summary>
        /// Get-only, so these values are set only by the constructors.
        /// </summary>
        public string Reason { get; }
        public string Detail { get; }
        public HttpStatusCode? StatusCode { get; }
    }
}
