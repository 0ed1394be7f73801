// Stand-in for System.ServiceModel.Configuration.ServiceEndpointElement (.NET Framework's
// <system.serviceModel><services><service><endpoint .../> configuration element), which .NET 10
// does not have. 112 ServiceEndpoints fills one from each endpoint node it reads: only those
// members, as plain properties.
namespace System.ServiceModel.Configuration
{
    public sealed class ServiceEndpointElement
    {
        public Uri Address { get; set; }

        public string Binding { get; set; }

        public string BindingConfiguration { get; set; }

        public string BindingName { get; set; }

        public string Contract { get; set; }
    }
}
