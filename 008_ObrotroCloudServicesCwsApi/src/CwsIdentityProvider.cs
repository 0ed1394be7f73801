namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// A list of Identity Provider (CWS model use).
    /// </summary>
    public enum CwsIdentityProvider
    {
        /// <summary>
        /// No identity provider type defined (AD).
        /// </summary>
        AD = 0,

        /// <summary>
        /// Access Security.
        /// </summary>
        CAS = 1,

        /// <summary>
        /// Azure Active Directory.
        /// </summary>
        AZUREAD = 2,

        /// <summary>
        /// Okta.
        /// </summary>
        OKTA = 3,

        /// <summary>
        /// Google.
        /// </summary>
        GOOGLE = 4,

        /// <summary>
        /// Saml, customer provides IdP and their own STS service.
        /// </summary>
        SAML = 5,
    }
}
