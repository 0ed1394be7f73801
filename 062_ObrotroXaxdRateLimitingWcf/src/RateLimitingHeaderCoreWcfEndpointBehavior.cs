using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Description;
using CoreWCF.Dispatcher;

namespace Obrotro.Xaxd.RateLimiting.Wcf;

/// <summary>
/// Client CoreWCF endpoint behavior to read Obrotro rate limiting headers and store it in thread static ObrotroCost
/// </summary>
public sealed class RateLimitingHeaderCoreWcfEndpointBehavior : IEndpointBehavior
{
    /// <summary>
    /// Shared instance; it holds no state, so one can serve every endpoint.
    /// </summary>
    public static readonly RateLimitingHeaderCoreWcfEndpointBehavior Instance = new RateLimitingHeaderCoreWcfEndpointBehavior();

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
        // Each endpoint client gets its own inspector; the cost still ends up in the one
        // per-thread value.
        clientRuntime.ClientMessageInspectors.Add(new RateLimitingHeaderCoreWcfClientMessageInspector());
    }

    /// <summary>
    /// Dispatch side is left empty; services use RateLimitingHeaderServiceBehavior to write the
    /// header.
    /// </summary>
    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }
}
