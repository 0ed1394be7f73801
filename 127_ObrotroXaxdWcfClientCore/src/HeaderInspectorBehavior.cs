using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Obrotro.Xaxd.Wcf.Client.Core
{
    /// <summary>
    /// Base of the client endpoint behaviours here: each adds one message inspector that changes every
    /// request the client sends.
    /// </summary>
    public abstract class HeaderInspectorBehavior : IEndpointBehavior, IClientMessageInspector
    {
        /// <summary>Changes the outgoing request (SOAP headers or the HTTP request property).</summary>
        protected abstract void AddHeaders(ref Message request, IClientChannel channel);

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.ClientMessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            this.AddHeaders(ref request, channel);
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        /// <summary>Sets an HTTP header on the request, creating the HTTP request property when absent.</summary>
        protected static void SetHttpHeader(Message request, string name, string value)
        {
            if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out object property) || property is not HttpRequestMessageProperty httpRequest)
            {
                httpRequest = new HttpRequestMessageProperty();
                request.Properties[HttpRequestMessageProperty.Name] = httpRequest;
            }

            httpRequest.Headers[name] = value;
        }
    }

    /// <summary>
    /// Sends the given User-Agent HTTP header on every call made to the endpoint address.
    /// </summary>
    public sealed class AddUserAgentEndpointBehavior : HeaderInspectorBehavior
    {
        public AddUserAgentEndpointBehavior(string address, string userAgent)
        {
            this.Address = address;
            this.UserAgent = userAgent;
        }

        /// <summary>The service endpoint address the agent is announced to.</summary>
        public string Address { get; }

        public string UserAgent { get; }

        protected override void AddHeaders(ref Message request, IClientChannel channel)
        {
            if (!string.IsNullOrEmpty(this.UserAgent))
            {
                SetHttpHeader(request, "User-Agent", this.UserAgent);
            }
        }
    }

    /// <summary>
    /// Sends the cloud affinity and machine identifiers held by the process-wide
    /// <see cref="Models.VirtualSiteBearerToken"/> as HTTP headers, each only when set.
    /// </summary>
    public sealed class AddAffinityHeaderEndpointBehavior : HeaderInspectorBehavior
    {
        public const string AffinityHeaderName = "X-Obrotro-AffinityId";
        public const string MachineHeaderName = "X-Obrotro-MachineId";

        protected override void AddHeaders(ref Message request, IClientChannel channel)
        {
            var token = Models.VirtualSiteBearerToken.Instance;
            if (!string.IsNullOrEmpty(token.AffinityId))
            {
                SetHttpHeader(request, AffinityHeaderName, token.AffinityId);
            }

            if (!string.IsNullOrEmpty(token.MachineId))
            {
                SetHttpHeader(request, MachineHeaderName, token.MachineId);
            }
        }
    }

    /// <summary>
    /// Sends the bearer token as the HTTP header the token names (HeaderName, "Authorization" when
    /// unset); read on every call, so a token set later is used by existing clients.
    /// </summary>
    public sealed class AddAuthorizationHeaderEndpointBehavior : HeaderInspectorBehavior
    {
        private readonly Interfaces.IVirtualSiteBearerToken token;

        public AddAuthorizationHeaderEndpointBehavior(Interfaces.IVirtualSiteBearerToken token)
        {
            this.token = token ?? throw new ArgumentNullException(nameof(token));
        }

        protected override void AddHeaders(ref Message request, IClientChannel channel)
        {
            string value = this.token.Token;
            if (!string.IsNullOrEmpty(value))
            {
                SetHttpHeader(request, string.IsNullOrEmpty(this.token.HeaderName) ? "Authorization" : this.token.HeaderName, value);
            }
        }
    }

    /// <summary>
    /// Sends the virtual site id as the SOAP header the services read (VirtualSiteIdHeaderName in
    /// VirtualSiteIdHeaderNamespace); nothing is sent for an empty id.
    /// </summary>
    public sealed class AddVirtualSiteIdHeaderEndpointBehavior : HeaderInspectorBehavior
    {
        public const string VirtualSiteIdHeaderName = "VirtualSiteId";
        public const string VirtualSiteIdHeaderNamespace = "http://www.obrotro.com/fmaplatform/VirtualSiteId";

        public AddVirtualSiteIdHeaderEndpointBehavior(string virtualSiteId)
        {
            this.VirtualSiteId = virtualSiteId;
        }

        public string VirtualSiteId { get; }

        protected override void AddHeaders(ref Message request, IClientChannel channel)
        {
            if (!string.IsNullOrEmpty(this.VirtualSiteId)
                && request.Headers.FindHeader(VirtualSiteIdHeaderName, VirtualSiteIdHeaderNamespace) < 0)
            {
                request.Headers.Add(MessageHeader.CreateHeader(VirtualSiteIdHeaderName, VirtualSiteIdHeaderNamespace, this.VirtualSiteId));
            }
        }
    }
}
