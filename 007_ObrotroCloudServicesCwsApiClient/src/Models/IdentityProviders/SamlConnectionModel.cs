/*
 * SAML identity provider settings: entity id, a sign-request setting, the SSO service URL and
 * binding, response, authentication context and comparison, and logout URL. It also holds the
 * attribute names mapped to the SID, UPN, email, AD object id, forest, domain and the display,
 * given and family names. Every setting is a string, SamlSignAuthRequest included. Certificate
 * details sit in SamlCertInfo, next to SamlCertFileName.
 */
namespace Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders
{
    public sealed class SamlConnectionModel
    {
        public string SamlEntityId { get; set; }

        public string SamlSignAuthRequest { get; set; }

        public string SamlSingleSignOnServiceUrl { get; set; }

        public string SamlSingleSignOnServiceBinding { get; set; }

        public string SamlResponse { get; set; }

        public string SamlAuthenticationContext { get; set; }

        public string SamlAuthenticationContextComparison { get; set; }

        public string SamlLogoutUrl { get; set; }

        /// <summary>
        /// Each SamlAttributeNameFor property holds the name of a SAML attribute, not the
        /// attribute's value.
        /// </summary>
        public string SamlAttributeNameForSid { get; set; }

        public string SamlAttributeNameForUpn { get; set; }

        public string SamlAttributeNameForEmail { get; set; }

        public string SamlAttributeNameForAdOid { get; set; }

        public string SamlAttributeNameForAdForest { get; set; }

        public string SamlAttributeNameForAdDomain { get; set; }

        public string SamlAttributeNameForUserDisplayName { get; set; }

        public string SamlAttributeNameForUserGivenName { get; set; }

        public string SamlAttributeNameForUserFamilyName { get; set; }

        public string SamlCertFileName { get; set; }

        public SamlCertInfoModel SamlCertInfo { get; set; }
    }
}
