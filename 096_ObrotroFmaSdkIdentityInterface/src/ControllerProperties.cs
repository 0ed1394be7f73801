using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Defines which Controller object properties to fetch from identity infrastructure
    /// </summary>
    [Flags]
    public enum ControllerProperties : uint
    {
        None              = (uint)0,
        Sid               = (uint)1,
        DnsName           = (uint)2,
        SamName           = (uint)4,
        /// <summary>
        /// All sets every bit. Sid, DnsName and SamName are single bits and can be OR-ed.
        /// </summary>
        All               = uint.MaxValue
    }
}
