namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    /// <summary>
    /// IsEnabled is 1 and UseDefault is 2, the same numbers StateDefault uses.
    /// </summary>
    public enum SettingState
    {
        /// <summary>
        /// Not configured
        /// </summary>
        NotConfigured = 0,
        /// <summary>
        /// Enabled
        /// </summary>
        IsEnabled,
        /// <summary>
        /// Use Default setting
        /// </summary>
        UseDefault,
    }
}
