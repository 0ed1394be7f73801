namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Predefined RegistryKeys.
    /// </summary>
    internal enum RegistryRoot
    {
        ClassesRoot = 0,
        /// <summary>
        /// Values 0 to 6 identify the roots that Win32RegistryKey maps to Registry properties.
        /// DynamicData is always rejected there.
        /// </summary>
        CurrentConfig = 1, // Windows NT and later only
        CurrentUser = 2,
        DynamicData = 3, // Windows 9x only
        LocalMachine = 4,
        PerformanceData = 5, // Windows NT and later only
        Users = 6,
    }
}
