namespace Obrotro.ADIdentity.DataModel
{
    /// <summary>
    /// Service account capabilities.
    /// </summary>
    public enum ServiceAccountCapability
    {
        /// <summary>
        /// Azure ad device management.
        /// </summary>
        AzureADDeviceManagement,

        /// <summary>
        /// Azure ad security group management.
        /// </summary>
        AzureADSecrutiyGroupManagement,

        /// <summary>
        /// Azure arc resource management.
        /// </summary>
        AzureArcResourceManagement,
    }
}
