using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// UnsupportedOperationException is thrown when attempting to
    /// perform an operation that is not supported by the entity.
    /// </summary>
    public class UnsupportedOperationException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnsupportedOperationException() : base()
        { }

        /// <summary>
        /// Create a UnsupportedOperationException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public UnsupportedOperationException(string message) : base(message)
        { }

        /// <summary>
        /// Create a UnsupportedOperationException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public UnsupportedOperationException(SystemException innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create a UnsupportedOperationException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public UnsupportedOperationException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedOperationException"/> class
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
        protected UnsupportedOperationException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert UnsupportedOperationException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Reported as OutOfRange, the same code as EnumerationOutOfRangeException. Clients
            // must read the UnsupportedOperation trailer to tell the two apart. The detail is
            // Message, and it is empty with the inner-exception-only constructor.
            var status = new Status(StatusCode.OutOfRange, Message);
            // UnsupportedOperation is the value callers compare against. gRPC lowercases both
            // keys. A null correlationId throws when this entry is built.
            var trailers = new Metadata {
                { "InternalStatusCode", "UnsupportedOperation" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Status and trailers are fixed at creation.
            return new RpcException(status, trailers);
        }
    }
}
