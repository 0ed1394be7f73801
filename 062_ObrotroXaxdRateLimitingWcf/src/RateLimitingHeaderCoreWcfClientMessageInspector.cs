using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Dispatcher;

namespace Obrotro.Xaxd.RateLimiting.Wcf;

/// <summary>
/// Client message inspector to read Obrotro rate limiting headers and store it in thread static ObrotroCost
/// </summary>
public sealed class RateLimitingHeaderCoreWcfClientMessageInspector : IClientMessageInspector
{
    public object? BeforeSendRequest(ref Message request, IClientChannel channel)
    {
        // Nothing is carried from request to reply.
        return null!;
    }

    public void AfterReceiveReply(ref Message reply, object correlationState)
    {
        // Stores the header value in the per-thread ObrotroCost; an absent header keeps the
        // previous value.
        Helper.GetObrotroCost(reply);
    }
}
