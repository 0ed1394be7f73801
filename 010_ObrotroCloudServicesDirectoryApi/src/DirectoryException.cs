using System;
using System.Net;
using System.Runtime.Serialization;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Exception thrown by Directory API.
    /// </summary>
#pragma warning disable CA1032 // Implement standard exception constructors
    [Serializable]
    public class DirectoryException : Exception
    {
        /// <summary>
        /// Construct DirectoryException.
        /// </summary>
        /// <param name="reason">Reason.</param>
        /// <param name="message">Message.</param>
        /// <param name="detail">Detail.</param>
        /// <param name="innerException">Inner exception.</param>
        /// <param name="statusCode">HTTP status code.</param>
        public DirectoryException(string reason, string message, string detail, HttpStatusCode? statusCode, Exception? innerException) : base(message, innerException)
        {
            // Only this constructor sets Detail; the four-argument one leaves it null.
            Reason = reason;
            Detail = detail;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Construct DirectoryException.
        /// </summary>
        /// <param name="reason">Reason.</param>
        /// <param name="message">Message.</param>
        /// <param name="innerException">Inner exception.</param>
        /// <param name="statusCode">HTTP status code.</param>
        public DirectoryException(string reason, string message, HttpStatusCode? statusCode, Exception? innerException) : base(message, innerException)
        {
            // Detail stays null for exceptions built this way.
            Reason = reason;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Construct DirectoryException.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected DirectoryException(SerializationInfo info
            , StreamingContext context) : base(info, context)
        {
            // These keys must match those written in GetObjectData. StatusCode is read back as an
            // Int32 and cast to the enum.
            Reason = info.GetString(nameof(Reason));
            Detail = info.GetString(nameof(Detail));
            StatusCode = (HttpStatusCode)info.GetInt32(nameof(StatusCode));
        }

        /// <summary>
        /// Serialization routine.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public override void GetObjectData(SerializationInfo info
            , StreamingContext context)
        {
            // The base data must be written first so Message and InnerException survive the round
            // trip.
            base.GetObjectData(info, context);
            // Keys come from nameof, so renaming a property changes the key and breaks data
            // serialized under the old name.
            info.AddValue(nameof(Reason), Reason);
            info.AddValue(nameof(Detail), Detail);
            // StatusCode is stored as an int so the enum round-trips by its numeric value.
            info.AddValue(nameof(StatusCode), StatusCode, typeof(int));
        }

        /// <summary>
        /// HTTP status code.
        /// </summary>
        public HttpStatusCode? StatusCode { get; }

        /// <summary>
        /// An error string.
        /// </summary>
        public string Reason { get; }

        /// <summary>
        /// A detailed error string.
        /// </summary>
        public string Detail { get; }
    }
#pragma warning restore CA1032 // ImplementStandardExceptionConstructors
}
