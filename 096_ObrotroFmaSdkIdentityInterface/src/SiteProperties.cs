/*
 * Bit flags for site attributes in a uint mask; All sets all 32 bits, beyond the three named ones.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Flags]
    public enum SiteProperties : uint
    {
        None    = 0x0,
        Name    = 0x1,
        Guid    = 0x2,
        Subnets = 0x4,
        All     = 0xFFFFFFFF
    }
}
