// CloudStandIn/DataStore: the data store stand-in's check of the 071 client's signed requests. A call
// passes when its Authorization header is 'CWSAuth Service="TOKEN"', its X-XD-SignedUrl header names
// the request's own URL, and the CCAuth stand-in's CCAuthHandle accepts TOKEN for this method and URL
// (made by CreateServiceKey under a service key whose public key the trust routes of this same
// stand-in serve).
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Net;

namespace CloudStandIn
{
    internal static class DataStoreAuth
    {
        public static async Task<bool> IsAuthorizedAsync(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            var url = new Uri(request.GetEncodedUrl()).AbsoluteUri;
            if (!header.StartsWith("CWSAuth Service=", StringComparison.OrdinalIgnoreCase)
                || !Uri.TryCreate(request.Headers["X-XD-SignedUrl"].ToString(), UriKind.Absolute, out var signed)
                || signed.AbsoluteUri != url
                || !Enum.TryParse<RequestMethod>(request.Method, true, out var method))
            {
                return false;
            }

            using var handle = new CCAuthHandle(new CCAuthOptions { RouteTemplate = $"{request.Scheme}://{request.Host}/[service]/[customer]" });
            using var message = new RequestMessage { Uri = url, Method = method };
            var result = await handle.ValidateIdentityAsync(header, message, new IdentityValidationContext());
            return result.AuthorizationCode == AuthorizationCode.Ok;
        }
    }
}
