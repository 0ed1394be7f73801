/*
 * Signals that an object expected to be unique already exists, optionally naming its id and type.
 * It converts itself into an AlreadyExists RpcException whose message and trailers include those
 * details.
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
    /// Object Already Exists is thrown when an expected unique object does already exist.
    /// Context may include affected objects and/or object-ids.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ObjectAlreadyExistsException : Exception, IRpcException
    {
        /// <summary>
        /// Supports Exception objects also containing support for object-ids and affected objects.
        /// </summary>
        public ObjectAlreadyExistsException(string message = null, string objectId = null, string objectType = null)
            : base(message)
        {
            // Both context values may be null, and ToRpcException treats null and empty the same.
            // When message is null, Exception supplies its default text as Message.
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <inheritdoc />
        public ObjectAlreadyExistsException(Exception innerException, string objectId = null, string objectType = null)
            : base(string.Empty, innerException)
        {
            // The base message is empty here, so the status text holds only the bracketed details,
            // or is empty when neither value is set.
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <inheritdoc />
        public ObjectAlreadyExistsException(string message, Exception innerException, string objectId = null, string objectType = null) : base(message, innerException)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <inheritdoc />
        protected ObjectAlreadyExistsException(SerializationInfo info, StreamingContext context, string objectId = null, string objectType = null)
            : base(info, context)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <summary>
        /// Context related to the non-unique object.
        /// </summary>
        public string ObjectId { get; }

        /// <summary>
        /// Type of the non-unique object.
        /// </summary>
        public string ObjectType { get; }

        public RpcException ToRpcException(string correlationId)
        {
            var sb = new StringBuilder(Message);
            // The bracketed suffix appears only when at least one value is set. For example,
            // message "Duplicate" with type "User" and id "42" gives "Duplicate (Object type:
            // 'User' Object id: '42')", while a type alone leaves a space before the closing
            // bracket.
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

            // The id and type trailers are always present and are sent as empty strings when
            // unset. correlationId goes into the transaction trailer as given.
            return new RpcException(
                new Status(StatusCode.AlreadyExists, sb.ToString()),
                new Metadata
                {
                    {MetadataName.InternalStatusMetadataName, MetadataValue.ObjectAlreadyExists},
                    {MetadataName.ObjectIdMetadataName, ObjectId ?? string.Empty},
                    {MetadataName.ObjectTypeMetadataName, ObjectType ?? string.Empty},
                    {MetadataName.TransactionId, correlationId}
                });
        }
    }
}
