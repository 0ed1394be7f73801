using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// EnumerationOutOfRangeException is thrown when an enumeration operation does not result
    /// in a valid result such as when the specified index is out of range.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.Serializable]
    public class EnumerationOutOfRangeException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EnumerationOutOfRangeException() : base()
        { }

        /// <summary>
        /// Create a EnumerationOutOfRangeException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public EnumerationOutOfRangeException(string message) : base(message)
        { }

        /// <summary>
        /// Create a EnumerationOutOfRangeException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public EnumerationOutOfRangeException(SystemException innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create a EnumerationOutOfRangeException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public EnumerationOutOfRangeException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationOutOfRangeException"/> class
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
        protected EnumerationOutOfRangeException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert EnumerationOutOfRangeException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // OutOfRange is also what UnsupportedOperationException reports. A client separating a
            // bad index from an unsupported call must check the InternalStatusCode trailer, not
            // the status. Building from an inner exception alone leaves the detail empty.
            var status = new Status(StatusCode.OutOfRange, Message);
            // EnumerationOutOfRange is the value clients compare against. gRPC lowercases both
            // keys. A null correlationId throws here.
            var trailers = new Metadata {
                { "InternalStatusCode", "EnumerationOutOfRange" },
                { "Obrotro-TransactionId", correlationId }
            };

            // The status detail is Message unchanged, with no prefix added.
            return new RpcException(status, trailers);
        }
    }
}
