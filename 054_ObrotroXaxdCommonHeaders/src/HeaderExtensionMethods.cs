/*
 * Pulls request identifiers out of a header dictionary. GetCorrelationId returns the first
 * correlation-id value, else the first transaction-id value, else an empty string. Both public
 * GetVirtualSiteId overloads try three header names in a fixed order and pass the values of the
 * first name found to the private helper, which parses the first value as a Guid.
 */
namespace Obrotro.Xaxd.Common.Headers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Extensions.Primitives;

    public static class HeaderExtensionMethods
    {
        public static string GetCorrelationId(this IDictionary<string, StringValues> headers)
        {
            // A present key with no values makes FirstOrDefault return null, and that null is
            // returned without trying the transaction-id header; key matching follows the
            // dictionary's comparer.
            if (headers.TryGetValue(Constants.CorrelationIdHeader, out StringValues correlationIdHeaders))
            {
                return correlationIdHeaders.FirstOrDefault();
            }

            if (headers.TryGetValue(Constants.TransactionIdHeader, out StringValues transactionIdHeaders))
            {
                return transactionIdHeaders.FirstOrDefault();
            }

            return string.Empty;
        }

        public static Guid? GetVirtualSiteId(this IDictionary<string, StringValues> headers)
        {
            Guid? virtualSiteId = null;

            // Only the first key found is used: with VirtualSiteId set to abc and
            // X-XD-VirtualSiteId holding a valid Guid, abc fails to parse and null is returned
            // without reading the second key.
            if (headers.TryGetValue("VirtualSiteId", out StringValues virtualSiteIdHeaders))
            {
                virtualSiteId = GetVirtualSiteId(virtualSiteId, virtualSiteIdHeaders);
            }
            else if (headers.TryGetValue("X-XD-VirtualSiteId", out StringValues vsIdHeaders))
            {
                virtualSiteId = GetVirtualSiteId(virtualSiteId, vsIdHeaders);
            }
            else if (headers.TryGetValue(CustomHeader.VirtualSiteIdHeader, out StringValues xVsIdHeaders))
            {
                virtualSiteId = GetVirtualSiteId(virtualSiteId, xVsIdHeaders);
            }

            return virtualSiteId;
        }

        public static Guid? GetVirtualSiteId(this IDictionary<string, string[]> headers)
        {
            Guid? virtualSiteId = null;

            if (headers.TryGetValue("VirtualSiteId", out string[] virtualSiteIdHeaders))
            {
                // The string array converts implicitly to StringValues, so this call reaches the
                // same private helper as the other overload.
                virtualSiteId = GetVirtualSiteId(virtualSiteId, virtualSiteIdHeaders);
            }
            else if (headers.TryGetValue("X-XD-VirtualSiteId", out string[] vsIdHeaders))
            {
                virtualSiteId = GetVirtualSiteId(virtualSiteId, vsIdHeaders);
            }
            else if (headers.TryGetValue(CustomHeader.VirtualSiteIdHeader, out string[] xVsIdHeaders))
            {
                virtualSiteId = GetVirtualSiteId(virtualSiteId, xVsIdHeaders);
            }

            return virtualSiteId;
        }

        private static Guid? GetVirtualSiteId(Guid? virtualSiteId, StringValues headerValues)
        {
            var virtualSiteIdValue = headerValues.FirstOrDefault();
            // The null check covers an empty value list; a value that is not a Guid leaves the
            // incoming virtualSiteId, which both callers pass as null, unchanged.
            if (virtualSiteIdValue != null && Guid.TryParse(virtualSiteIdValue, out var parsedVirtualSiteId))
            {
                virtualSiteId = parsedVirtualSiteId;
            }

            return virtualSiteId;
        }
    }
}
