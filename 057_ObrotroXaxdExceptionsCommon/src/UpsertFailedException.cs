namespace Obrotro.Xaxd.Exceptions.Common
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Obrotro.Xaxd.Exceptions.Interfaces;
    using Grpc.Core;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// UpsertFailedException is thrown when an upsert fails.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class UpsertFailedException : Exception, IRpcException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertFailedException"/> class.
        /// </summary>
        public UpsertFailedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertFailedException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public UpsertFailedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertFailedException"/> class.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public UpsertFailedException(Exception innerException)
            : base(string.Empty, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertFailedException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public UpsertFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsertFailedException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">the streaming context.</param>
        protected UpsertFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
             : base(info, context)
        {
        }

        /// <summary>
        /// To Rpc Exception.
        /// </summary>
        /// <param name="correlationId">correlation Id.</param>
        /// <returns>The Rpc Exception.</returns>
        public RpcException ToRpcException(string correlationId)
        {
            // Every upsert failure maps to the Internal gRPC status. Callers tell this error apart
            // by the internal status code in the metadata, not by the gRPC status. The exception
            // message is sent to the remote caller as the status detail.
            var status = new Status(StatusCode.Internal, this.Message);
            // gRPC metadata entries do not accept a null value, so a null correlationId throws
            // here before any RpcException is built.
            var metadata = new Metadata
                        {
                            { MetadataName.InternalStatusMetadataName, "UpsertFailed" },
                            { MetadataName.TransactionId, correlationId },
                        };
            // The metadata goes out as response trailers. The caller reads both entries from
            // RpcException.Trailers.
            return new RpcException(status, metadata);
        }
    }
}
