using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// StoreNotFoundException is thrown when a Store is not found. Storage provider
    /// requires a Store to be specified.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.Serializable]
    public class StoreNotFoundException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public StoreNotFoundException() : base()
        { }

        /// <summary>
        /// Create StoreNotFoundException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public StoreNotFoundException(string message) : base(message)
        { }

        /// <summary>
        /// Create StoreNotFoundException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public StoreNotFoundException(SystemException innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create StoreNotFoundException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public StoreNotFoundException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StoreNotFoundException"/> class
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
        protected StoreNotFoundException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert StoreNotFoundException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // A missing store reports NotFound, like the other lookup failures. The status detail
            // is Message unchanged. It is empty with the inner-exception-only constructor, and it
            // is the framework's generic text with the default one.
            var status = new Status(StatusCode.NotFound, Message);
            // StoreNotFound is the value clients match to tell this from a missing provider or
            // item. Keys go out lowercase. A null correlationId throws here.
            var trailers = new Metadata {
                { "InternalStatusCode", "StoreNotFound" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Trailers are delivered with the status when this exception leaves a server handler.
            return new RpcException(status, trailers);
        }
    }
}
