// Stand-in for the CoreWCF service-model types this repo calls (CoreWCF is not served): channels, hosts,
// behaviors and the client/dispatch runtimes with their inspector lists. Written from the callers.
using System.Collections.ObjectModel;
using CoreWCF.Channels;
using CoreWCF.Description;
using CoreWCF.Dispatcher;

namespace CoreWCF
{
    public interface IClientChannel
    {
    }

    public class InstanceContext
    {
    }

    /// <summary>A service host; behaviors walk its channel dispatchers.</summary>
    public abstract class ServiceHostBase
    {
        public Collection<ChannelDispatcher> ChannelDispatchers { get; } = new Collection<ChannelDispatcher>();
    }
}

namespace CoreWCF.Description
{
    public class ServiceEndpoint
    {
    }

    public class ServiceDescription
    {
    }

    public interface IEndpointBehavior
    {
        void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters);
        void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime);
        void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher);
        void Validate(ServiceEndpoint endpoint);
    }

    public interface IServiceBehavior
    {
        void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters);
        void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase);
        void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase);
    }
}

namespace CoreWCF.Dispatcher
{
    public interface IClientMessageInspector
    {
        object BeforeSendRequest(ref Message request, IClientChannel channel);
        void AfterReceiveReply(ref Message reply, object correlationState);
    }

    public interface IDispatchMessageInspector
    {
        object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext);
        void BeforeSendReply(ref Message reply, object correlationState);
    }

    public sealed class ClientRuntime
    {
        public Collection<IClientMessageInspector> ClientMessageInspectors { get; } = new Collection<IClientMessageInspector>();
    }

    public sealed class DispatchRuntime
    {
        public ClientRuntime CallbackClientRuntime { get; } = new ClientRuntime();

        public Collection<IDispatchMessageInspector> MessageInspectors { get; } = new Collection<IDispatchMessageInspector>();
    }

    public sealed class EndpointDispatcher
    {
        public DispatchRuntime DispatchRuntime { get; } = new DispatchRuntime();
    }

    public class ChannelDispatcher
    {
        public Collection<EndpointDispatcher> Endpoints { get; } = new Collection<EndpointDispatcher>();
    }
}
