using System;
using System.Linq;
using System.Net.Http.Headers;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// Resolves tenant and virtual site identifiers from request headers; when both old and new
    /// header names are present, the first match wins.
    /// </summary>
    public static class HttpHeadersExtensions
    {
        /// <summary>
        /// Gets the customer id
        /// </summary>
        /// <param name="headers">HttpRequestHeaders</param>
        /// <returns>Returns a tuple indicating whether a customer id or complete WorkspaceController scope header was sent</returns>
        public static (string,bool) GetCustomerId(this HttpHeaders headers, CwcControlPlaneSettings controlPlaneSettings)
        {
            bool complete;
            string customer;

            // Header precedence is X-XD-CustomerId, then Obrotro-CustomerId, then
            // X-Obrotro-CustomerId; only the first present header is read, even if its value is
            // empty.
            if (headers?.Contains("X-XD-CustomerId") == true)
            {
                customer = headers.GetValues("X-XD-CustomerId").FirstOrDefault();
                // A customer id equal to the control plane service name, compared without case,
                // marks the call as complete scope.
                complete = customer?.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase) == true;
            }
            else if (headers?.Contains("Obrotro-CustomerId") == true)
            {
                customer = headers.GetValues("Obrotro-CustomerId").FirstOrDefault();
                complete = customer?.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase) == true;
            }
            else if (headers?.Contains("X-Obrotro-CustomerId") == true)
            {
                customer = headers.GetValues("X-Obrotro-CustomerId").FirstOrDefault();
                complete = customer?.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase) == true;
            }
            else
            {
                // With no customer header at all, the request is treated as complete scope.
                complete = true;
                customer = "root";
            }

            // Any complete-scope call is reported as "root", so the service name itself is never
            // returned as a customer.
            if (complete)
            {
                customer = "root";
            }

            return (customer, complete);
        }

        /// <summary>
        /// Gets the VirtualSiteId
        /// </summary>
        public static Guid? GetVirtualSiteId(this System.Net.Http.HttpRequestMessage request)
        {

            // Old way of getting it
            if (request != null && request.Headers.TryGetValues("VirtualSiteId", out var virtId))
            {
                var id = virtId.FirstOrDefault();
                // An unparsable value here does not stop the lookup; the X-XD-VirtualSiteId header
                // is still tried.
                if (id != null && Guid.TryParse(id, out Guid virtSiteId))
                {
                    return virtSiteId;
                }
            }
            // New way of getting it
            if (request != null && request.Headers.TryGetValues("X-XD-VirtualSiteId", out var virtId2))
            {
                var id = virtId2.FirstOrDefault();
                if (id != null && Guid.TryParse(id, out Guid virtSiteId))
                {
                    return virtSiteId;
                }
            }
            // Null when the request is null or neither header holds a valid Guid.
            return null;

        }
    }
}
