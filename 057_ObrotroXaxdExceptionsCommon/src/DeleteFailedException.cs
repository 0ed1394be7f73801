using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// DeleteFailedException is thrown when there is an internal error while
    /// deleting some object.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class DeleteFailedException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DeleteFailedException() : base()
        { }

        /// <summary>
        /// Create DeleteFailedException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public DeleteFailedException(string message) : base(message)
        { }

        /// <summary>
        /// Create DeleteFailedException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public DeleteFailedException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create DeleteFailedException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public DeleteFailedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteFailedException"/> class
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
        protected DeleteFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert DeleteFailedException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Delete failures report Internal. A client deciding by status code alone sees the
            // same thing as a failed create or update, so it must read the DeleteFailed trailer.
            // An inner-exception-only construction gives an empty status detail.
            var status = new Status(StatusCode.Internal, Message);
            // DeleteFailed is the value clients match on, so renaming it changes what every caller
            // reads. A null correlationId throws when the entry is created.
            var trailers = new Metadata {
                { "InternalStatusCode", "DeleteFailed" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Trailers accompany the status when this exception escapes a server handler.
            return new RpcException(status, trailers);
        }
    }
}
