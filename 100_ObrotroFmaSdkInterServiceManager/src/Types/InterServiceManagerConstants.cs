/*
 * Defines the string names of inter-service manager settings, such as refresh periods and
 * suspension durations. Most strings differ from their constant names, so refer to a setting
 * through the constant.
 */
namespace Obrotro.Fma.Sdk.InterServiceManager.Types
{
    public static class InterServiceManagerConstants
    {
        public const string IsmType = "IsmType";
        public const string RefreshPeriod = "IsmRefreshPeriodSeconds";
        public const string InitialRefreshPeriod = "IsmInitialRefreshPeriodSeconds";
        public const string InitialRefreshDuration = "IsmInitialRefreshDurationSeconds";
        public const string SuspensionDuration = "IsmSuspensionDurationSeconds";
        public const string InitialSuspensionDuration = "IsmInitialSuspensionDurationSeconds";
    }
}
