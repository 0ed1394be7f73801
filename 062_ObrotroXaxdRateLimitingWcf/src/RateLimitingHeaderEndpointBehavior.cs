using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Obrotro.Xaxd.RateLimiting.Wcf;

/// <summary>
/// Client endpoint behavior to read Obrotro rate limiting headers and store it in thread static ObrotroCost
/// </summary>
public sealed class RateLimitingHeaderEndpointBehavior : IEndpointBehavior
{
    public static readonly RateLimitingHeaderEndpointBehavior Instance = new RateLimitingHeaderEndpointBehavior();

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
        clientRuntime.ClientMessageInspectors.Add(new RateLimitingHeaderClientMessageInspector());
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }
}
