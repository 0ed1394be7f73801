using System;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// The REG_NOTIFY_CHANGE_* flags passed to RegNotifyChangeKeyValue.
    /// </summary>
    [Flags]
    public enum RegistryNotifyFilters
    {
        /// <summary>A subkey is added or deleted (REG_NOTIFY_CHANGE_NAME).</summary>
        Name = 0x1,

        /// <summary>A value is added, deleted or changed (REG_NOTIFY_CHANGE_LAST_SET).</summary>
        Values = 0x4,
    }
}
