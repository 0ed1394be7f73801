/*
 * Bit flags that choose which container fields a lookup fills, combined with OR, e.g. Name|Guid =
 * 3. Forest and ContainerType reuse the bits of ForestName and Type, and All sets every bit,
 * including bits with no name.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Defines which Container object properties to fetch from identity infrastructure
    /// </summary>
    [Flags]
    public enum ContainerProperties : uint
    {
        None              = (uint)0,
        Name              = (uint)1,
        Guid              = (uint)2,
        Type              = (uint)4,
        DistinguishedName = (uint)8,
        CanonicalName     = (uint)16,
        DomainName        = (uint)32,
        ForestName        = (uint)64,
        DirectoryServer   = (uint)128,
        Forest = ForestName,
        ContainerType = Type,
        All               = uint.MaxValue
    }
}
