namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System;

    /// <summary>A failed call of the ACL store client: its status code and reply text.</summary>
    public class AclStoreClientException : Exception
    {
        public AclStoreClientException(string message, int statusCode, string response, Exception innerException = null)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response ?? "(null)"), innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public int StatusCode { get; }

        public string Response { get; }
    }
}
