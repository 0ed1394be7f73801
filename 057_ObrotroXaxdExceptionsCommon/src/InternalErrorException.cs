using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// InternalErrorException is thrown when there is an internal error.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class InternalErrorException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public InternalErrorException() : base()
        { }

        /// <summary>
        /// Create an InternalErrorException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public InternalErrorException(string message) : base(message)
        { }

        /// <summary>
        /// Create an InternalErrorException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public InternalErrorException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create an InternalErrorException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public InternalErrorException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalErrorException"/> class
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
        protected InternalErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert InternalErrorException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Catch-all Internal code. With the inner-exception-only constructor the detail is
            // blank, and the cause stays on the server. The default constructor sends the
            // framework's generic text naming the type.
            var status = new Status(StatusCode.Internal, Message);
            // InternalError is the trailer value clients see. Several other errors share the
            // Internal status, so this value is what identifies the generic case. A null
            // correlationId throws.
            var trailers = new Metadata {
                { "InternalStatusCode", "InternalError" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Status and trailers go back together when the exception is thrown from a handler.
            return new RpcException(status, trailers);
        }
    }
}
