using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// DalNotFoundException is thrown when a Data Abstraction Layer is not found.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.Serializable]
    public class DalNotFoundException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DalNotFoundException() : base()
        { }

        /// <summary>
        /// Create DalNotFoundException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public DalNotFoundException(string message) : base(message)
        { }

        /// <summary>
        /// Create DalNotFoundException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public DalNotFoundException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DalNotFoundException"/> class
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
        protected DalNotFoundException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert DalNotFoundException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Maps to NotFound, the same code used by the store, provider, query and enumeration
            // lookups. Only the DalNotFound trailer value marks a missing data layer. With the
            // default constructor, Message is the framework's generic text naming the exception
            // type, and the caller sees that text.
            var status = new Status(StatusCode.NotFound, Message);
            // Keys go out lowercased. The transaction id value is required: a null correlationId
            // throws here rather than producing a trailer without it.
            var trailers = new Metadata {
                { "InternalStatusCode", "DalNotFound" },
                { "Obrotro-TransactionId", correlationId }
            };

            // The status and both trailers are fixed once this object is built.
            return new RpcException(status, trailers);
        }
    }
}
