// Stand-in for the CoreWCF service-model types this repo calls (CoreWCF is not served): channels, hosts,
// behaviors, the operation context and authorization manager, and the client/dispatch runtimes with their
// inspector lists. Written from the callers.
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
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

    /// <summary>The channel a call came in on; LocalAddress is the service's own address.</summary>
    public interface IContextChannel
    {
        EndpointAddress LocalAddress { get; }
    }

    public class EndpointAddress
    {
        public EndpointAddress(string uri) => Uri = new Uri(uri);

        public Uri Uri { get; }
    }

    /// <summary>The context of one call: its channel, endpoint and request; the incoming headers and
    /// properties are those of the request message.</summary>
    public sealed class OperationContext
    {
        private readonly IContextChannel _channel;

        public OperationContext(IContextChannel channel, EndpointDispatcher endpointDispatcher, RequestContext requestContext)
        {
            _channel = channel;
            EndpointDispatcher = endpointDispatcher;
            RequestContext = requestContext;
        }

        public EndpointDispatcher EndpointDispatcher { get; }

        public RequestContext RequestContext { get; }

        public MessageHeaders IncomingMessageHeaders => RequestContext.RequestMessage.Headers;

        public MessageProperties IncomingMessageProperties => RequestContext.RequestMessage.Properties;

        public T GetCallbackChannel<T>() => (T)_channel;
    }

    /// <summary>Decides whether a call may run; CheckAccessCoreAsync admits every call unless overridden.</summary>
    public class ServiceAuthorizationManager
    {
        public virtual ValueTask<bool> CheckAccessAsync(OperationContext operationContext) => CheckAccessCoreAsync(operationContext);

        protected virtual ValueTask<bool> CheckAccessCoreAsync(OperationContext operationContext) => new ValueTask<bool>(true);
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

        public string ContractNamespace { get; set; }
    }

    public class ChannelDispatcher
    {
        public Collection<EndpointDispatcher> Endpoints { get; } = new Collection<EndpointDispatcher>();
    }
}
