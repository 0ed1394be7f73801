namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    /// <summary>
    /// Administrator types
    /// </summary>
    public enum AdministratorAccessType
    {
        /// <summary>
        /// Administrator has full access.
        /// </summary>
        Full = 0,

        /// <summary>
        /// Administrator has custom access.
        /// </summary>
        Custom = 1
    }
}
