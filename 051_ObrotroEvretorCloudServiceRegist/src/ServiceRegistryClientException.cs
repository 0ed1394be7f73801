// Missing piece written from its callers (112 ServiceRegistryDiscovery reads StatusCode when a
// call fails with it): the service registry client's exception, the same shape as 053's
// VirtualSiteRegistryClientException; Client fails with it.
namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    public class ServiceRegistryClientException : System.Exception
    {
        public int StatusCode { get; private set; }

        public string Response { get; private set; }

        public ServiceRegistryClientException(string message, int statusCode, string response, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }
    }
}
