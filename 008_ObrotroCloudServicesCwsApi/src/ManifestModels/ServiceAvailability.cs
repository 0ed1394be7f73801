namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    /// <summary>
    /// Flag indicating whether service is available to all administrators or only to those in the Labs mode
    /// </summary>
    public enum ServiceAvailability
    {
        /// <summary>
        /// Available to all administrators.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Available only to admin belonging to labs.
        /// </summary>
        Labs = 1
    }
}
