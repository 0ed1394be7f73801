using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// ObjectInUseException is thrown when attempting to
    /// perform a destructive operation on an object that is in use by
    /// and cannot be destroyed while in use by other entities.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class ObjectInUseException : Exception, IRpcException
    {
        /// <summary>
        /// Get the resource types
        /// </summary>
        public List<string> ResourceTypes { get; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ObjectInUseException() : base()
        { }

        /// <summary>
        /// Create an ObjectInUseException with message
        /// </summary>
        /// <param name="message">Message describing the error</param>
        public ObjectInUseException(string message) : base(message)
        { }

        /// <summary>
        /// Create an ObjectInUseException with inner exception
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public ObjectInUseException(Exception innerException) : base(string.Empty, innerException)
        { }

        /// <summary>
        /// Create an ObjectInUseException with message and inner exception
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception</param>
        public ObjectInUseException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectInUseException"/> class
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
        protected ObjectInUseException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Create an ObjectInUseException with message and Resource Types
        /// </summary>
        /// <param name="message">Message describing the error</param>
        /// <param name="resourceTypes">Types of Resource</param>
        public ObjectInUseException(string message, List<string> resourceTypes = null) : base(message)
        {
            // A null list becomes empty here, but only in this constructor. Every other
            // constructor, including the serialization one, leaves ResourceTypes null. A
            // one-argument call binds to the string-only constructor, not this one. A literal null
            // as the second argument matches the inner-exception overload too, so it does not
            // compile.
            ResourceTypes = resourceTypes ?? new List<string>();
        }

        /// <summary>
        /// Convert ObjectInUseException to RpcException
        /// </summary>
        /// <param name="correlationId">ObrotroTransactionId</param>
        public RpcException ToRpcException(string correlationId)
        {
            // Starts empty, so an empty Message gives an empty status detail and drops any
            // resource types with it.
            string msg = "";
            if (!string.IsNullOrEmpty(Message))
            {
                // The null-conditional is needed because ResourceTypes may be null. A null count
                // compares false, so the plain message is used.
                if (this.ResourceTypes?.Count > 0)
                {
                    // Example: "Volume busy" with types vm and disk gives "Volume busy
                    // (ResourceTypes: vm,disk)". The join adds no space after commas.
                    msg = Message + " (ResourceTypes: " + String.Join(",", this.ResourceTypes) + ")";
                }
                else
                {
                    msg = Message;
                }
            }
            
            // An object still in use reports AlreadyExists. Only the ObjectInUse trailer
            // distinguishes it from other AlreadyExists responses.
            var status = new Status(StatusCode.AlreadyExists, msg);
            // A null correlationId throws when this entry is created.
            var trailers = new Metadata {
                { "InternalStatusCode", "ObjectInUse" },
                { "Obrotro-TransactionId", correlationId }
            };


            return new RpcException(status, trailers);
        }
    }
}
