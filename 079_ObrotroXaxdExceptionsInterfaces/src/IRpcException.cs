/*
 * Lets an exception convert itself into a gRPC RpcException carrying a correlation id.
 */
using Grpc.Core;

namespace Obrotro.Xaxd.Exceptions.Interfaces
{
    public interface IRpcException
    {
        RpcException ToRpcException(string correlationId);
    }
}
