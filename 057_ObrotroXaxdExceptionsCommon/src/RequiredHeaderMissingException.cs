/*
 * Reports a missing request header and maps it to an InvalidArgument RpcException with a
 * required-header internal status.
 */
using System;
using Obrotro.Xaxd.Exceptions.Common.Resources;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Common
{
    public class RequiredHeaderMissingException : Exception, IRpcException
    {
        /// <summary>
        /// List of missing headers
        /// </summary>
        public string MissingHeader { get; }

        /// <summary>
        /// Missing header exception constructor
        /// </summary>
        /// <param name="header">List of header(s) required</param>
        public RequiredHeaderMissingException(string header)
            : base(string.Format(CommonResources.MissingHeaderErrorFormat, header))
        {
            MissingHeader = header;
        }

        /// <summary>
        /// Leaves MissingHeader null and the base message at its default.
        /// </summary>
        public RequiredHeaderMissingException() { }

        public RpcException ToRpcException(string correlationId)
        {
            // The text is rebuilt from MissingHeader rather than read from Message. With the
            // parameterless constructor, the null header is formatted as an empty string.
            string errorMessage = string.Format(CommonResources.MissingHeaderErrorFormat, MissingHeader);
            return new RpcException(
                new Status(StatusCode.InvalidArgument, errorMessage),
                new Metadata
                {
                    {MetadataName.InternalStatusMetadataName, MetadataValue.RequiredHeaderMissing},
                    {MetadataName.TransactionId, correlationId}
                });
        }
    }
}
