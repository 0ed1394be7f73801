namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// A list of the Google application registered for all CCS services.
    /// Add a new entry here when a service is introduced.
    /// </summary>
    public enum GoogleApplications
    {
        /// <summary>
        /// Represents the Cloud Google application.
        /// </summary>
        CcGoogle
    }
}
