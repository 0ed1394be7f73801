/*
 * Int-based bit flags for tenant attributes; CID and TID are short aliases sharing the values of
 * CustomerId and TenantId.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Flags]
    public enum TenantProperties
    {
        None = 0,
        TenantId = 1,
        VirtualSiteId = 2,
        /// <summary>
        /// Equals 3 (1 | 2), so it leaves out CustomerId (4): All &amp; CustomerId is zero.
        /// </summary>
        All = TenantId | VirtualSiteId,
        /// <summary>TenantId holds a customer id.</summary>
        CustomerId = 4,
        CID = CustomerId,
        TID = TenantId
    }
}
