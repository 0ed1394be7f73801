// Stand-in for System.ServiceModel.Description.ClientViaBehavior, which the .NET 10 WCF client
// does not ship: it sends a client's messages physically to another URI (the "via") while the
// logical endpoint address stays as it is.
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace System.ServiceModel.Description
{
    public class ClientViaBehavior : IEndpointBehavior
    {
        public ClientViaBehavior(Uri uri)
        {
            this.Uri = uri ?? throw new ArgumentNullException(nameof(uri));
        }

        public Uri Uri { get; set; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.Via = this.Uri;
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            throw new InvalidOperationException("ClientViaBehavior applies to clients only.");
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
