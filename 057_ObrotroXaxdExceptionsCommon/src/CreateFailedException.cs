using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// CreateFailedException is thrown when there is an internal error while
    /// creating some object.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class CreateFailedException : Exception, IRpcException
    {
        /// <summary>
        /// Default construcotr
        /// </summary>
        public CreateFailedException() : base()
        { }

        /// <summary>
        /// Create CreateFiledException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public CreateFailedException(string message) : base(message)
        { }

        /// <summary>
        /// Create CreateFiledException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public CreateFailedException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create CreateFiledException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public CreateFailedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateFailedException"/> class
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
        protected CreateFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert CreateFiledException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Creation failures report the generic Internal status. The update, delete, mount
            // point, throughput and catch-all errors report it too, so only the CreateFailed
            // trailer value tells this case apart. The status detail is Message. With the
            // inner-exception-only constructor that is empty, and the inner exception's own text
            // is never sent.
            var status = new Status(StatusCode.Internal, Message);
            // gRPC stores metadata keys in lowercase, so clients read these back as lowercase
            // names. A null correlationId is rejected while this entry is built. That throws
            // before any RpcException exists. An empty string is accepted.
            var trailers = new Metadata {
                { "InternalStatusCode", "CreateFailed" },
                { "Obrotro-TransactionId", correlationId }
            };

            // The entries travel as response trailers alongside the status when this exception
            // leaves a server call.
            return new RpcException(status, trailers);
        }
    }
}
