// Stand-in for the cloud sign-in client's pluggable HTTP sender (namespace ...CCAuth.Net), written
// from its callers (096 IIdentityAuthenticationProvider, 095 CustomHttpRequestHandler).
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Security.CCAuth.Net
{
    /// <summary>An outgoing request: its headers as name/value pairs.</summary>
    public class RequestMessage
    {
        public ICollection<KeyValuePair<string, string>> Headers { get; } = new List<KeyValuePair<string, string>>();
    }

    /// <summary>The answer to a <see cref="RequestMessage"/>.</summary>
    public class ResponseMessage
    {
    }

    /// <summary>Sends the sign-in client's HTTP requests.</summary>
    public interface IRequestHandler
    {
        Task<ResponseMessage> SendAsync(RequestMessage request, CancellationToken cancellationToken);
    }
}
