namespace Obrotro.CloudServices.Cws.Api.SamlModels
{
    /// <summary>
    /// The const class for this namespace.
    /// </summary>
    public static class SamlConstants
    {
        /// <summary>
        ///     SamlEntityId
        /// </summary>
        public const string SamlEntityId = "SamlEntityId";

        /// <summary>
        ///     SamlSignAuthRequest
        /// </summary>
        public const string SamlSignAuthRequest = "SamlSignAuthRequest";

        /// <summary>
        ///     SamlSingleSignOnServiceUrl
        /// </summary>
        public const string SamlSingleSignOnServiceUrl = "SamlSingleSignOnServiceUrl";

        /// <summary>
        ///     SamlSingleSignOnServiceBinding
        /// </summary>
        public const string SamlSingleSignOnServiceBinding = "SamlSingleSignOnServiceBinding";

        /// <summary>
        ///     SamlResponse
        /// </summary>
        public const string SamlResponse = "SamlResponse";

        /// <summary>
        ///     SamlAuthenticationContext
        /// </summary>
        public const string SamlAuthenticationContext = "SamlAuthenticationContext";

        /// <summary>
        ///     SamlAuthenticationContextComparison
        /// </summary>
        public const string SamlAuthenticationContextComparison = "SamlAuthenticationContextComparison";

        /// <summary>
        ///     SamlLogoutUrl
        /// </summary>
        public const string SamlLogoutUrl = "SamlLogoutUrl";

        /// <summary>
        ///     SamlAttributeNameForSid
        /// </summary>
        public const string SamlAttributeNameForSid = "SamlAttributeNameForSid";

        /// <summary>
        ///     SamlAttributeNameForUpn
        /// </summary>
        public const string SamlAttributeNameForUpn = "SamlAttributeNameForUpn";

        /// <summary>
        ///     SamlAttributeNameForEmail
        /// </summary>
        public const string SamlAttributeNameForEmail = "SamlAttributeNameForEmail";

        /// <summary>
        ///     SamlAttributeNameForAdOid
        /// </summary>
        public const string SamlAttributeNameForAdOid = "SamlAttributeNameForAdOid";

        /// <summary>
        ///     SamlAttributeNameForAdForest
        /// </summary>
        public const string SamlAttributeNameForAdForest = "SamlAttributeNameForAdForest";

        /// <summary>
        ///     SamlAttributeNameForAdDomain
        /// </summary>
        public const string SamlAttributeNameForAdDomain = "SamlAttributeNameForAdDomain";

        /// <summary>
        ///     SamlAttributeNameForUserDisplayName
        /// </summary>
        public const string SamlAttributeNameForUserDisplayName = "SamlAttributeNameForUserDisplayName";

        /// <summary>
        ///     SamlAttributeNameForUserGivenName
        /// </summary>
        public const string SamlAttributeNameForUserGivenName = "SamlAttributeNameForUserGivenName";

        /// <summary>
        ///     SamlAttributeNameForUserFamilyName
        /// </summary>
        public const string SamlAttributeNameForUserFamilyName = "SamlAttributeNameForUserFamilyName";

        /// <summary>
        ///     SamlCertFileName
        /// </summary>
        public const string SamlCertFileName = "SamlCertFileName";

        /// <summary>
        ///     The cert public key
        /// </summary>
        public const string SamlCertPublicKey = "SamlCertPublicKey";

        /// <summary>
        ///     The cert CN
        /// </summary>
        public const string SamlCertCN = "SamlCertCN";

        /// <summary>
        ///     The cert expiration
        /// </summary>
        public const string SamlCertExpiration = "SamlCertExpiration";

        /// <summary>
        ///     The flag to show warning on near expiration date
        /// </summary>
        public const string SamlCertIsShowExpirationWarning = "SamlCertIsShowExpirationWarning"; 

        /// <summary>
        /// Start showing expiration warning 30 days before cert expiration.
        /// </summary>
        public const int SamlCertDaysToShowExpirationWarning = 30;
    }
}
