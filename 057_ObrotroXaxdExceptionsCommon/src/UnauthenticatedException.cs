using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// UnauthenticatedException represents an authentication error.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class UnauthenticatedException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnauthenticatedException() : base()
        { }

        /// <summary>
        /// Create UnauthenticatedException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public UnauthenticatedException(string message) : base(message)
        { }

        /// <summary>
        /// Create UnauthenticatedException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public UnauthenticatedException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create UnauthenticatedException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public UnauthenticatedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnauthenticatedException"/> class
        /// with serialized data.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data
        /// about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information
        /// about the source or destination.
        /// </param>
        protected UnauthenticatedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert UnauthenticatedException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // The detail wraps Message in a fixed prefix. Example: "token expired" becomes
            // "Encountered authentication exception 'token expired'", and an empty message leaves
            // just the prefix with empty quotes.
            var status = new Status(StatusCode.Unauthenticated, $"Encountered authentication exception '{Message}'");
            // No InternalStatusCode entry is added. Clients rely on the Unauthenticated status
            // code alone to recognise this error. A null correlationId still throws.
            var trailers = new Metadata {
                { "Obrotro-TransactionId", correlationId }
            };

            // Only the transaction id is sent as a trailer.
            return new RpcException(status, trailers);
        }
    }
}
