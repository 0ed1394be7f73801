namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// A list of the Azure AD applications registered for all CCS services.
    /// Add a new entry here when a service is introduced.
    /// </summary>
    public enum AzureAdApplications
    {
        /// <summary>
        /// Represents the Cloud Platform service.
        /// </summary>
        CcPlatform,

        /// <summary>
        /// Represents the Cloud Group service.
        /// </summary>
        CcGroup,

        /// <summary>
        /// Represents the Cloud Directory service.
        /// </summary>
        CcDirectory,

        /// <summary>
        /// Represents the Cloud XME service.
        /// </summary>
        CcXme,

        /// <summary>
        /// Represents the Cloud XME's Directory service.
        /// </summary>
        CcXmeDirectory
    }
}
