using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// UpdateFailedException is thrown when there is an internal error while
    /// updating some object.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class UpdateFailedException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UpdateFailedException() : base()
        { }

        /// <summary>
        /// Create UpdateFailedException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public UpdateFailedException(string message) : base(message)
        { }

        /// <summary>
        /// Create UpdateFailedException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public UpdateFailedException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create UpdateFailedException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public UpdateFailedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateFailedException"/> class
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
        protected UpdateFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert UpdateFailedException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Update failures report Internal, like create and delete. Only the UpdateFailed
            // trailer identifies the operation that failed. An inner-exception-only construction
            // gives an empty detail, and the inner exception's text is not sent.
            var status = new Status(StatusCode.Internal, Message);
            // Keys are sent lowercased. A null correlationId is rejected while the entry is built,
            // so no RpcException is returned in that case.
            var trailers = new Metadata {
                { "InternalStatusCode", "UpdateFailed" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Callers receive Message as the detail and both entries as trailers.
            return new RpcException(status, trailers);
        }
    }
}
