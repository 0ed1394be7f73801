/*
 * Maps any exception to an RpcException with a gRPC status code, a status message and trailers.
 * The trailers carry the transaction id and, for most cases, an internal status name. Cases are
 * tried top to bottom, so the first matching type wins, and a null transaction id is sent as an
 * empty string.
 */
using System;
using System.Runtime.CompilerServices;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Common
{
    public static class ExtensionMethods
    {
        /// <summary>Typecast an instance of an exception to RPC Exception</summary>
        /// <param name="ex">exception</param>
        /// <param name="transactionId">Tracking id reported to user via Metadata. Will be ignored if existing RpcException is returned.</param>
        /// <returns>Rpc Exception</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static RpcException GetRpcException(this Exception ex, string transactionId)
        {
            switch (ex)
            {
                // An existing RpcException is returned unchanged, and the transactionId is not
                // added to it.
                case RpcException _:
                    return ex as RpcException;
                case InternalErrorException _:
                    return new RpcException(
                        new Status(StatusCode.Internal, ex.Message),
                        new Metadata
                        {
                            { MetadataName.InternalStatusMetadataName, "InternalErrorException" },
                            { MetadataName.TransactionId, transactionId ?? string.Empty }
                        });
                // This case must stay above the ArgumentException case because
                // ArgumentNullException derives from it. Subclasses such as
                // ControlPlaneIdNotInitializedException land here too.
                case System.ArgumentNullException _:
                    return new RpcException(
                        new Status(StatusCode.InvalidArgument, $"Encountered argument null exception '{ex.Message}'"),
                        new Metadata
                        {
                            { MetadataName.InternalStatusMetadataName, "RegistryInvalidArgument" },
                            { MetadataName.TransactionId, transactionId ?? string.Empty }
                        });
                case System.ArgumentException _:
                     return new RpcException(
                        new Status(StatusCode.InvalidArgument, $"Encountered argument exception '{ex.Message}'"),
                        new Metadata
                        {
                            { MetadataName.InternalStatusMetadataName, "RegistryInvalidArgument" },
                            { MetadataName.TransactionId, transactionId ?? string.Empty }
                        });
                    // Unauthenticated gets only the transaction id trailer, with no internal
                    // status name.
                    case UnauthenticatedException _:
                return new RpcException(
                    new Status(StatusCode.Unauthenticated, $"Encountered authentication exception '{ex.Message}'"),
                    new Metadata { { MetadataName.TransactionId, transactionId ?? string.Empty } });

                // UnauthorizedAccessException and PermissionDeniedException both map to
                // PermissionDenied with the same message text, and neither carries an internal
                // status trailer.
                case System.UnauthorizedAccessException _:
                    return new RpcException(
                        new Status(StatusCode.PermissionDenied, $"Encountered authorization exception '{ex.Message}'"),
                        new Metadata { { MetadataName.TransactionId, transactionId ?? string.Empty } });
                case PermissionDeniedException _:
                    return new RpcException(
                        new Status(StatusCode.PermissionDenied, $"Encountered authorization exception '{ex.Message}'"),
                        new Metadata { { MetadataName.TransactionId, transactionId ?? string.Empty } });
                // Any other exception that knows its own mapping keeps its status, message and trailers.
                case IRpcException rpcException:
                    // This case is reached only for types not matched by an earlier case. So an
                    // IRpcException that is also, say, an ArgumentException gets the generic
                    // argument mapping here instead of its own.
                    return rpcException.ToRpcException(transactionId ?? string.Empty);
                default:
                    // Unknown types become Internal, and the internal status trailer is the type
                    // name with every "Exception" removed. For example, TimeoutException gives
                    // "Timeout".
                    return new RpcException(
                        new Status(StatusCode.Internal, $"Encountered unexpected exception '{ex.Message}'"),
                        new Metadata
                        {
                            { MetadataName.InternalStatusMetadataName, $"{ex.GetType().Name.Replace("Exception", string.Empty)}" },
                            { MetadataName.TransactionId, transactionId ?? string.Empty }
                        });
            }
        }
    }
}
