using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Defines which Forest object properties to fetch from identity infrastructure
    /// </summary>
    [Flags]
    public enum ForestProperties : uint
    {
        /// <summary>
        /// Flags are single bits, from 1 up to 16. None requests nothing.
        /// </summary>
        None              = (uint)0,
        Name              = (uint)1,
        RootDomain        = (uint)2,
        Domains           = (uint)4,
        Sites             = (uint)8,
        Trusts            = (uint)16,
        /// <summary>
        /// All is uint.MaxValue and covers every bit.
        /// </summary>
        TrustedForest = Trusts,
        All               = uint.MaxValue
    }
}
