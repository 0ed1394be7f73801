/*
 * Flags that tell users from groups; User | Group gives 3, meaning both.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Flags]
    public enum UserType
    {
        None = 0x0,
        User = 0x1,
        Group = 0x2,
    }
}
