namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    /// <summary>
    /// The FTU state for a resource provider
    /// </summary>
    public enum ResourceProviderFtuStates
    {
        /// <summary>
        /// Indicates that the FTU has been completed.
        /// </summary>
        Complete = 0,

        /// <summary>
        /// Indicates that the FTU has not been completed.
        /// </summary>
        Incomplete = 1,
    }
}
