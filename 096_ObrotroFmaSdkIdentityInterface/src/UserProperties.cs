/*
 * Bit flags for user and group attributes in a 64-bit mask, so there is room beyond 32 bits; the
 * named bits run from 0x1 to 0x8000000. Two aliases reuse existing bits.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Flags]
    public enum UserProperties : ulong
    {
        None                    = 0x0UL,
        CommonName              = 0x1UL,
        PrincipalName           = 0x2UL,
        SamName                 = 0x4UL,
        GroupSids               = 0x8UL,
        DenyOnlySids            = 0x10UL,
        Sid                     = 0x20UL,
        PasswordExpiry          = 0x40UL,
        IsGroup                 = 0x80UL,
        IsBuiltIn               = 0x100UL,
        CanonicalName           = 0x200UL,
        DistinguishedName       = 0x400UL,
        Guid                    = 0x800UL,
        DomainName              = 0x1000UL,
        ForestName              = 0x2000UL,
        SamAccountName          = 0x4000UL,
        Name                    = 0x8000UL,
        StreetAddress           = 0x10000UL,
        City                    = 0x20000UL,
        State                   = 0x40000UL,
        Country                 = 0x80000UL,
        Mail                    = 0x100000UL,
        TelephoneNumber         = 0x200000UL,
        HomePhone               = 0x400000UL,
        Mobile                  = 0x800000UL,
        Disabled                = 0x1000000UL,
        Locked                  = 0x2000000UL,
        DirectoryServer         = 0x4000000UL,
        NestedGroups            = 0x8000000UL,
        /// <summary>
        /// This alias shares bit 0x40 with PasswordExpiry, so setting either one sets both, and the
        /// two compare equal.
        /// </summary>
        DaysUntilPasswordExpiryOrPasswordCanExpire = PasswordExpiry,
        /// <summary>
        /// Alias of TelephoneNumber on bit 0x200000.
        /// </summary>
        Telephone = TelephoneNumber,
        /// <summary>
        /// Sets all 64 bits, far past the highest named bit 0x8000000, so testing any flag against
        /// All is true.
        /// </summary>
        All                     = 0xFFFFFFFFFFFFFFFF
    }
}
