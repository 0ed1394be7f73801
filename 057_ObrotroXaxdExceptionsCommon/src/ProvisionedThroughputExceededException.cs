using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// ProvisionedThroughputExceededException is thrown when the specified provisioned
    /// throughput (read and write units requirements) is beyond the specified IOPS limit.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class ProvisionedThroughputExceededException : Exception, IRpcException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProvisionedThroughputExceededException() : base()
        { }

        /// <summary>
        /// Create a ProvisionedThroughputExceededException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public ProvisionedThroughputExceededException(string message) : base(message)
        { }

        /// <summary>
        /// Create a ProvisionedThroughputExceededException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public ProvisionedThroughputExceededException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create a ProvisionedThroughputExceededException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public ProvisionedThroughputExceededException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProvisionedThroughputExceededException"/> class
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
        protected ProvisionedThroughputExceededException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Convert ProvisionedThroughputExceededException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Exceeding the throughput limit reports Internal, so client logic keyed on status
            // code treats it like any internal failure. Only the ProvisionedThroughputExceeded
            // trailer identifies it. The status detail is Message as given.
            var status = new Status(StatusCode.Internal, Message);
            // Clients wanting to back off must match this trailer value. gRPC lowercases the key
            // names. A null correlationId throws.
            var trailers = new Metadata {
                { "InternalStatusCode", "ProvisionedThroughputExceeded" },
                { "Obrotro-TransactionId", correlationId }
            };

            // With the inner-exception-only constructor, the caller gets an empty detail.
            return new RpcException(status, trailers);
        }
    }
}
