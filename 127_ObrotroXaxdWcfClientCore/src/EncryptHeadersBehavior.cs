using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Obrotro.Xaxd.Wcf.Client.Core
{
    /// <summary>
    /// Names the SOAP headers that must travel encrypted (e.g. the trust bearer token). The .NET WCF
    /// client has no message-level security (no protection requirements to add them to), so these
    /// headers are protected by the transport alone: encrypted over HTTPS bindings and sent as they
    /// are over plain HTTP.
    /// </summary>
    public sealed class EncryptHeadersBehavior : IEndpointBehavior
    {
        public EncryptHeadersBehavior(XmlQualifiedName[] headers)
        {
            this.Headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        /// <summary>The headers to protect, by name and namespace.</summary>
        public XmlQualifiedName[] Headers { get; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
