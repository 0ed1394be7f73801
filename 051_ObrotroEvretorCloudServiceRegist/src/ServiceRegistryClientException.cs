namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    /// <summary>A failed call of the service registry client: its status code and reply text.</summary>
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
