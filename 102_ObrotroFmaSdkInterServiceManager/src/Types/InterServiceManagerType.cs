namespace Obrotro.Fma.Sdk.InterServiceManager.Types
{
    /// <summary>
    /// Identifies the Inter Service Manager to use, ie: Legacy vs Cloud Trust
    /// </summary>
    public enum InterServiceManagerType
    {
        /// <summary>
        /// Legacy Inter Service Manager, ie: IsmController / IsmService
        /// </summary>
        IsmLegacy = 0,

        /// <summary>
        /// Cloud Trust Inter Service Manager, ie: IsmTrustController / IsmTrustService
        /// </summary>
        IsmCloudTrust = 1
    }
}
