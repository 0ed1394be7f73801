using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// MountPointNotSpecifiedException is thrown when a Mount Point is not specified.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class MountPointNotSpecifiedException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MountPointNotSpecifiedException() : base()
        { }

        /// <summary>
        /// Create MountPointNotSpecifiedException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public MountPointNotSpecifiedException(string message) : base(message)
        { }

        /// <summary>
        /// Create MountPointNotSpecifiedException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public MountPointNotSpecifiedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MountPointNotSpecifiedException"/> class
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
        protected MountPointNotSpecifiedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert MountPointNotSpecifiedException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // A missing mount point is reported as Internal, the same code as the failed create,
            // update and delete errors. The MountPointNotSpecified trailer is the only thing that
            // marks it.
            var status = new Status(StatusCode.Internal, Message);
            // Keys are lowercased by gRPC on the wire. The transaction id must be non-null, or
            // entry creation throws.
            var trailers = new Metadata {
                { "InternalStatusCode", "MountPointNotSpecified" },
                { "Obrotro-TransactionId", correlationId }
            };

            // Message goes out unchanged as the status detail.
            return new RpcException(status, trailers);
        }
    }
}
