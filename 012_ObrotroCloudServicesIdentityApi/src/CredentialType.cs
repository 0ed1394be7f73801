namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API Credential Types supported by the model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum CredentialType
    {
        /// <summary>
        /// Ticketing credentials in TVM
        /// </summary>
        Ticketing,

        /// <summary>
        /// Credential Wallet
        /// </summary>
        CredentialWallet
    }
}
