using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Container type flags (a container object can have multiple such flags)
    /// </summary>
    [Flags]
    public enum ContainerType
    {
        /// <summary>
        /// Values are powers of two so one container can carry several types. None (0) matches no
        /// type bit.
        /// </summary>
        None          = (int)0,
        OrganizationalUnit = (int)1,
        Container     = (int)2,
        LostAndFound  = (int)4,
        BuiltinDomain = (int)8
    }
}
