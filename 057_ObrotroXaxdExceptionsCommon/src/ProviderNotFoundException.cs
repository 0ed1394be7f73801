using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// ProviderNotFoundException is thrown when a provider is not found.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.Serializable]
    public class ProviderNotFoundException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProviderNotFoundException() : base()
        { }

        /// <summary>
        /// Create ProviderNotFoundException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public ProviderNotFoundException(string message) : base(message)
        { }

        /// <summary>
        /// Create ProviderNotFoundException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public ProviderNotFoundException(SystemException innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create ProviderNotFoundException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public ProviderNotFoundException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProviderNotFoundException"/> class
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
        protected ProviderNotFoundException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert ProviderNotFoundException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // NotFound is shared with DalNotFound, StoreNotFound, QueryNoResult and
            // EnumerationNoResult. Message is sent unprefixed, unlike the permission and
            // authentication errors. The default constructor sends the framework's generic type
            // message.
            var status = new Status(StatusCode.NotFound, Message);
            // ProviderNotFound is the value that separates this from the other NotFound errors.
            // Keys go out lowercased. A null correlationId throws.
            var trailers = new Metadata {
                { "InternalStatusCode", "ProviderNotFound" },
                { "Obrotro-TransactionId", correlationId }
            };

            // An inner-exception-only construction gives an empty status detail.
            return new RpcException(status, trailers);
        }
    }
}
