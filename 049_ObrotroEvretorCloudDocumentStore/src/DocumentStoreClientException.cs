namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    /// <summary>A failed call: the status code and reply text, as the service would give them.</summary>
    public class DocumentStoreClientException : System.Exception
    {
        public DocumentStoreClientException(string message, int statusCode, string response, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response ?? "(null)"), innerException)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}
