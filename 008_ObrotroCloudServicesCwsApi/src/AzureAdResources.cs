namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// A list of Azure AD resource endpoints possible for the various queries.
    /// </summary>
    public enum AzureAdResources
    {
        /// <summary>
        /// A list only valid for V1.0 API queries.
        /// </summary>
        AzureAd_Graph,

        /// <summary>
        /// A list only valid for V2.0 API queries.
        /// </summary>
        Microsoft_Graph
    }
}
