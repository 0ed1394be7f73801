/*
 * Turns any exception into a gRPC RpcException, given a logger and a transaction id.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;
using System;
using System.Runtime.CompilerServices;

namespace Obrotro.Xaxd.Exceptions.Interfaces
{
    public interface IRpcExceptionConverter
    {
        /// <summary>
        /// When no actionName is passed, CallerMemberName fills it with the calling member's name.
        /// </summary>
        RpcException Convert(Exception ex, ILogger logger, string transactionId, [CallerMemberName] string actionName = "<unknown-method>");
    }
}
