/*
 * Installs the rate-limiting header inspectors on every endpoint of a CoreWCF service host. When
 * the host applies dispatch behaviors, each endpoint dispatcher gets two inspectors: a dispatch
 * inspector that writes the per-thread cost onto outgoing replies, and a client inspector on its
 * callback runtime that reads the cost from replies to callbacks. The other interface members do
 * nothing, and Instance lets one shared object be reused.
 */
using System;
using System.Collections.ObjectModel;
using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Description;
using CoreWCF.Dispatcher;

namespace Obrotro.Xaxd.RateLimiting.Wcf;

/// <summary>
/// Server service behavior to read Obrotro rate limiting headers on callbacks and write them on replies, using thread static ObrotroCost
/// </summary>
public sealed class RateLimitingHeaderServiceBehavior : IServiceBehavior
{
    public static readonly RateLimitingHeaderServiceBehavior Instance = new RateLimitingHeaderServiceBehavior();

    public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
    {
        // Only the host is checked, because serviceDescription is never used.
        if (serviceHostBase is null)
        {
            throw new ArgumentNullException(nameof(serviceHostBase));
        }

        foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
        {
            foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
            {
                endpointDispatcher.DispatchRuntime.CallbackClientRuntime.ClientMessageInspectors.Add(new RateLimitingHeaderCoreWcfClientMessageInspector());
                endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new RateLimitingHeaderCoreWcfDispatchMessageInspector());
            }
        }
    }

    public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
    {
    }
}
