namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the identity Providers supported by the model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Not a flag")]
    public enum IdentityProvider
    {
        /// <summary>
        /// Logon process where the account is in Active Directory.
        /// </summary>
        AD,
        
        /// <summary>
        /// Logon process where the account is in CAS.
        /// </summary>
        CAS,

        /// <summary>
        /// Logon process where the account is in Azure Active Directory.
        /// </summary>
        AZUREAD
    }
}
