/*
 * Logs an exception and turns it into an RpcException. Types implementing IRpcException supply
 * their own status and trailers, using the transaction id exactly as given. Every other exception
 * goes through the GetRpcException mapping.
 */
using System;
using System.Runtime.CompilerServices;
using Obrotro.Xaxd.Exceptions.Interfaces;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// Exception Converter that converts exceptions to an appropriate RpcException.
    /// </summary>
    public abstract class BaseRpcExceptionConverter : IRpcExceptionConverter
    {
        public virtual RpcException Convert(Exception ex, ILogger logger, string transactionId, [CallerMemberName] string actionName = "<unknown-method>")
        {
            // The null-conditional call skips logging when no logger is passed, and actionName
            // defaults to the calling member's name.
            logger?.LogError(ex, $"{actionName}: Encountered exception '{ex.GetType()}', {ex.Message}");

            if (ex is IRpcException rpcException)
            {
                return rpcException.ToRpcException(transactionId);
            }
            return ex.GetRpcException(transactionId);
        }
    }
}
