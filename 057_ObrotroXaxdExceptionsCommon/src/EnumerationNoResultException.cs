using SystemException = System.Exception;
using SystemSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using SystemStreamingContext = System.Runtime.Serialization.StreamingContext;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// EnumerationNoResultException is thrown when an enumeration operation does not result
    /// in a valid result such as when an item with the specified index can't be found.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.Serializable]
    public class EnumerationNoResultException : SystemException, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EnumerationNoResultException() : base()
        { }

        /// <summary>
        /// Create a EnumerationNoResultException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public EnumerationNoResultException(string message) : base(message)
        { }

        /// <summary>
        /// Create a EnumerationNoResultException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public EnumerationNoResultException(SystemException innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create a EnumerationNoResultException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public EnumerationNoResultException(string message, SystemException innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationNoResultException"/> class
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
        protected EnumerationNoResultException(SystemSerializationInfo info, SystemStreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert EnumerationNoResultException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // A missing item at a given index reports NotFound. An index outside the range reports
            // OutOfRange through EnumerationOutOfRangeException instead. Among the NotFound
            // errors, only the EnumerationNoResult trailer marks this one. With the default
            // constructor, the detail is the framework's generic message naming the type.
            var status = new Status(StatusCode.NotFound, Message);
            // Keys are sent lowercased. The transaction id must not be null, or creating the entry
            // throws before the exception is returned.
            var trailers = new Metadata {
                { "InternalStatusCode", "EnumerationNoResult" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Callers receive the message as the status detail and the two values below it as
            // trailers.
            return new RpcException(status, trailers);
        }
    }
}
