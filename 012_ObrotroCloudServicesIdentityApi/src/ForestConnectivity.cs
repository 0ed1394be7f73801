namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the Forest Connectivity Types supported by the model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum ForestConnectivity
    {
        /// <summary>
        /// Forest Connectivity Direct.
        /// </summary>
        Direct,

        /// <summary>
        /// Forest Connectivity Using Trust.
        /// </summary>
        Trust
    }
}
