using System;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Common
{
    public class ResourceNotFoundException : Exception, IRpcException
    {
        /// <summary>
        /// Type of the resource not found
        /// </summary>
        public string ResourceType { get; }

        /// <summary>
        /// Identifier of the resource not found
        /// </summary>
        public string ResourceValue { get; }

        /// <summary>
        /// Resource not found exception constructor
        /// </summary>
        /// <param name="resourceType">Type of the resource not found</param>
        /// <param name="resourceValue">Identifier of the resource not found</param>
        /// <param name="message">Error Description</param>
        public ResourceNotFoundException(string resourceType = "", string resourceValue = "", string message = "") : base(message)
        {
            // Null arguments are normalised to empty so that ToString never concatenates null.
            ResourceType = resourceType ?? string.Empty;
            ResourceValue = resourceValue ?? string.Empty;
        }

        public override string ToString()
        {
            // A blank message is replaced by a generated one, e.g. "Unable to locate a resource
            // that matches Vm:abc".
            if (string.IsNullOrWhiteSpace(Message))
            {
                return "Unable to locate a resource that matches " + ResourceType + ":" + ResourceValue;
            }
            else if (!string.IsNullOrEmpty(ResourceType) || !string.IsNullOrEmpty(ResourceValue))
            {
                // Context is appended only when at least one part is present, e.g. "Gone (Vm:)".
                return Message + " (" + ResourceType + ":" + ResourceValue + ")";
            }

            return Message;
        }

        /// <summary>
        /// The status text comes from the ToString override, so it includes the resource context.
        /// </summary>
        public RpcException ToRpcException(string correlationId) =>
            new RpcException(
                new Status(StatusCode.NotFound, ToString()),
                new Metadata
                {
                    {MetadataName.InternalStatusMetadataName, MetadataValue.ResourceNotFound},
                    {MetadataName.TransactionId, correlationId}
                });
    }
}
