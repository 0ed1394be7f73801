/*
 * Bit flags that select which domain fields a lookup fills; each named field has its own power of
 * two, so e.g. Sid|Name|Guid = 67, and All sets every bit.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Defines which Domain object properties to fetch from identity infrastructure
    /// </summary>
    [Flags]
    public enum DomainProperties : uint
    {
        None              = (uint)0,
        Sid               = (uint)1,
        Name              = (uint)2,
        Forest            = (uint)4,
        Parent            = (uint)8,
        Children          = (uint)16,
        NetBiosName       = (uint)32,
        Guid              = (uint)64,
        DistinguishedName = (uint)128,
        PrimaryController = (uint)256,
        Controllers       = (uint)512,
        Trusts            = (uint)1024,
        UpnSuffixes       = (uint)2048,
        /// <summary>
        /// DefaultController, TrustedDomains and UpnSuffix share bits with PrimaryController,
        /// Trusts and UpnSuffixes, so a test on either name gives the same answer, and
        /// Enum.ToString may print either name for that value.
        /// </summary>
        DefaultController = PrimaryController,
        TrustedDomains = Trusts,
        UpnSuffix = UpnSuffixes,
        All               = uint.MaxValue
    }
}
