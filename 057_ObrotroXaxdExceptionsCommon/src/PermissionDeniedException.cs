using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// PermissionDeniedException is thrown when a Data Abstraction Layer operation does not have enough permission.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class PermissionDeniedException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PermissionDeniedException() : base()
        { }

        /// <summary>
        /// Create PermissionDeniedException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public PermissionDeniedException(string message) : base(message)
        { }

        /// <summary>
        /// Create PermissionDeniedException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public PermissionDeniedException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create PermissionDeniedException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public PermissionDeniedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionDeniedException"/> class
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
        protected PermissionDeniedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert PermissionDeniedException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // The detail wraps Message in a fixed prefix and quotes. Example: "no write access"
            // becomes "Encountered permission exception 'no write access'", and an empty message
            // becomes "Encountered permission exception ''".
            var status = new Status(StatusCode.PermissionDenied, $"Encountered permission exception '{Message}'");
            // There is no InternalStatusCode entry, unlike most errors here. Clients identify this
            // case by the PermissionDenied status code alone. A null correlationId still throws.
            var trailers = new Metadata {
                { "Obrotro-TransactionId", correlationId }
            };

            // Only the transaction id travels as a trailer.
            return new RpcException(status, trailers);
        }
    }
}
