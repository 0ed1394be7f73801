// Missing pieces written from their callers: the ACL store client's exception (status code and
// reply text of a failed call, as AclStoreClientBase reads them), the deployment/region pair
// GetAclStoreUrl switches on, and the type of a policy parameter.
namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System;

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

    public enum DeploymentType
    {
        Stg,
        Bvt,
        Production,
        ObviNex
    }

    public enum Region
    {
        Public,
        Eu,
        Ap,
        Jp,
        Us
    }

    public enum PolicyParameterType
    {
        String,
        Number,
        Boolean
    }
}
