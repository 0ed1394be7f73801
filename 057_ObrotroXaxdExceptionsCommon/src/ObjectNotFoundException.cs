/*
 * Signals that one or more expected objects were missing, optionally carrying an object id and
 * type. It converts itself into a NotFound RpcException that repeats those values in the message
 * and trailers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// Object Not Found is thrown when one or more expected objects were not found for a function execution
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ObjectNotFoundException : Exception, IRpcException
    {
        /// <summary>
        /// Supports Exception objects also containing support for object-ids and affected objects.
        /// </summary>
        public ObjectNotFoundException(string message = null, string objectId = null, string objectType = null)
            : base(message)
        {
            // Either value may be null. A null message makes Exception fall back to its default
            // text.
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <inheritdoc />
        public ObjectNotFoundException(Exception innerException, string objectId = null, string objectType = null)
            : base(string.Empty, innerException)
        {
            // Passing string.Empty to the base makes Message empty, so only the detail suffix, if
            // any, reaches the status text.
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <inheritdoc />
        public ObjectNotFoundException(string message, Exception innerException, string objectId = null, string objectType = null) : base(message, innerException)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <inheritdoc />
        protected ObjectNotFoundException(SerializationInfo info, StreamingContext context, string objectId = null, string objectType = null)
            : base(info, context)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <summary>
        /// Context related to the object being not found.
        /// </summary>
        public string ObjectId { get; }

        /// <summary>
        /// Type of the object not found.
        /// </summary>
        public string ObjectType { get; }

        public RpcException ToRpcException(string correlationId)
        {
            var sb = new StringBuilder(Message);
            // Null and empty values are skipped alike. For example, message "Missing" with only id
            // "7" yields "Missing (Object id: '7')", and with only type "Order" it yields "Missing
            // (Object type: 'Order' )".
            if (!string.IsNullOrEmpty(ObjectId) || !string.IsNullOrEmpty(ObjectType))
            {
                sb.Append(" (");

                if (!string.IsNullOrEmpty(ObjectType))
                {
                    sb.Append($"Object type: '{ObjectType}' ");
                }
                if (!string.IsNullOrEmpty(ObjectId))
                {
                    sb.Append($"Object id: '{ObjectId}'");
                }
                sb.Append(')');
            }

            // The id and type trailers are added even when unset, as empty strings, so clients can
            // read them unconditionally. correlationId is passed through unchanged.
            return new RpcException(
                new Status(StatusCode.NotFound, sb.ToString()),
                new Metadata
                {
                    {MetadataName.InternalStatusMetadataName, MetadataValue.ObjectNotFound},
                    {MetadataName.ObjectIdMetadataName, ObjectId ?? string.Empty},
                    {MetadataName.ObjectTypeMetadataName, ObjectType ?? string.Empty},
                    {MetadataName.TransactionId, correlationId}
                });
        }
    }
}
