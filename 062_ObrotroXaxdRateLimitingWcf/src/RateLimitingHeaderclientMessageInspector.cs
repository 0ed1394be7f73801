/*
 * Moves the Obrotro-Api-Cost HTTP header between WCF messages and the per-thread
 * ObrotroCost.ThreadCost. On each reply, a client inspector calls Helper.GetObrotroCost, which
 * copies the parsed header value into ThreadCost. Helper.SetObrotroCost does the reverse on server
 * replies and then resets ThreadCost. Helper has twin overloads, one for System.ServiceModel
 * messages and one for CoreWCF messages, so both stacks share the same steps.
 */
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Obrotro.Xaxd.RateLimiting.Core;

namespace Obrotro.Xaxd.RateLimiting.Wcf;

/// <summary>
/// Client message inspector to read Obrotro rate limiting headers and store it in thread static ObrotroCost
/// </summary>
public sealed class RateLimitingHeaderClientMessageInspector : IClientMessageInspector
{
    public object? BeforeSendRequest(ref Message request, IClientChannel channel)
    {
        return null!;
    }

    public void AfterReceiveReply(ref Message reply, object correlationState)
    {
        Helper.GetObrotroCost(reply);
    }
}

internal static class Helper
{
    internal static void GetObrotroCost(Message reply)
    {
        try
        {
            // ThreadCost is left unchanged if the reply lacks the HTTP response property, lacks
            // the header, or has a non-numeric value. Any exception, such as one from the cast, is
            // discarded.
            if (reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out object property) &&
                long.TryParse(((HttpResponseMessageProperty)property).Headers["Obrotro-Api-Cost"], out long cost))
            {
                ObrotroCost.ThreadCost = cost;
            }
        }
        catch
        {
        }
    }

    internal static void SetObrotroCost(Message reply)
    {
        var property = new HttpResponseMessageProperty();
        // A null ThreadCost is written as 1000. After writing a value such as 250, the reset below
        // means the next reply on this thread reports 1000 unless new code sets a cost first.
        property.Headers.Add("Obrotro-Api-Cost", (ObrotroCost.ThreadCost ?? 1000L).ToString(CultureInfo.InvariantCulture));
        ObrotroCost.ThreadCost = 1000L;
        reply.Properties.Add(HttpResponseMessageProperty.Name, property);
    }

    internal static void GetObrotroCost(CoreWCF.Channels.Message reply)
    {
        try
        {
            if (reply.Properties.TryGetValue(CoreWCF.Channels.HttpResponseMessageProperty.Name, out object property) &&
                long.TryParse(((CoreWCF.Channels.HttpResponseMessageProperty)property).Headers["Obrotro-Api-Cost"], out long cost))
            {
                ObrotroCost.ThreadCost = cost;
            }
        }
        catch
        {
        }
    }

    internal static void SetObrotroCost(CoreWCF.Channels.Message reply)
    {
        var property = new CoreWCF.Channels.HttpResponseMessageProperty();
        property.Headers.Add("Obrotro-Api-Cost", (ObrotroCost.ThreadCost ?? 1000L).ToString(CultureInfo.InvariantCulture));
        ObrotroCost.ThreadCost = 1000L;
        reply.Properties.Add(CoreWCF.Channels.HttpResponseMessageProperty.Name, property);
    }
}
