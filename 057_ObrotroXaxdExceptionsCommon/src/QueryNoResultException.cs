using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// QueryNoResultException is thrown when a Query operation does not result in a
    /// valid result.
    /// For example when trying to get an item by key, the key doesn't exist.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.Serializable]
    public class QueryNoResultException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public QueryNoResultException() : base()
        { }

        /// <summary>
        /// Create a QueryNoResultException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public QueryNoResultException(string message) : base(message)
        { }

        /// <summary>
        /// Create a QueryNoResultException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public QueryNoResultException(SystemException innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create a QueryNoResultException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public QueryNoResultException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryNoResultException"/> class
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
        protected QueryNoResultException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert QueryNoResultException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // A key that does not exist maps to NotFound, the same code as the data layer, store,
            // provider and enumeration lookups. With the default constructor, the detail is the
            // framework's generic message naming the type.
            var status = new Status(StatusCode.NotFound, Message);
            // QueryNoResult is the only signal separating a missing key from a missing store or
            // provider. Keys are lowercased on the wire. A null correlationId throws.
            var trailers = new Metadata {
                { "InternalStatusCode", "QueryNoResult" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Building from an inner exception alone sends an empty detail.
            return new RpcException(status, trailers);
        }
    }
}
