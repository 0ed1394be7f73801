/*
 * Bit flags naming machine attributes in a uint mask. Each named attribute has its own bit, so
 * values combine with bitwise OR and are tested with AND.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Flags]
    public enum MachineProperties : uint
    {
        None                    = 0x0,
        Sid                     = 0x1,
        DnsName                 = 0x2,
        SamName                 = 0x4,
        ServicePrincipalNames   = 0x8,
        IpAddress               = 0x10,
        CanonicalName           = 0x20,
        DistinguishedName       = 0x40,
        Guid                    = 0x80,
        DomainName              = 0x100,
        ForestName              = 0x200,
        SamAccountName          = 0x400,
        Disabled                = 0x800,
        Locked                  = 0x1000,
        DirectoryServer         = 0x2000,
        UserCertificate         = 0x4000,
        /// <summary>
        /// This is an alias sharing bit 0x8 with ServicePrincipalNames, so the two compare equal
        /// and either name may print for 0x8.
        /// </summary>
        ServicePrincipalName = ServicePrincipalNames,
        /// <summary>
        /// Sets all 32 bits, including bits above 0x4000 that no member names, so testing any flag
        /// against All is true.
        /// </summary>
        All                     = 0xFFFFFFFF
    }
}
