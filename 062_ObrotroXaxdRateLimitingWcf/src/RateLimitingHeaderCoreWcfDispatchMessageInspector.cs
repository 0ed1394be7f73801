using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Description;
using CoreWCF.Dispatcher;

namespace Obrotro.Xaxd.RateLimiting.Wcf;

/// <summary>
/// Server Dispatch message inspector to write Obrotro rate limiting headers from thread static ObrotroCost
/// </summary>
public sealed class RateLimitingHeaderCoreWcfDispatchMessageInspector : IDispatchMessageInspector
{
    public object? AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
    {
        // No correlation state is passed to BeforeSendReply.
        return null!;
    }

    public void BeforeSendReply(ref Message reply, object correlationState)
    {
        // Writes the current per-thread cost, or 1000, into the reply header and resets it to
        // 1000.
        Helper.SetObrotroCost(reply);
    }
}
