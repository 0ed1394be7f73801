/*
 * Describes a SAML identity provider in two forms. SamlConfigModel, which implements
 * IIdpConfigModel, is a flat set of strings with no validation attributes, including the
 * certificate's public key, common name, file name and expiry. SamlConnectionModel is the
 * validated input: most fields are required, several are checked by static methods of
 * SamlConnectionValidationHelper, the two URLs by HttpsUrlValidation, and the certificate details
 * move into a nested SamlCertInfoModel. Both samples share the same settings values, so the two
 * shapes can be compared field for field.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.Cws.Api.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    /// <summary>
    /// Every member is a plain string, including the signing choice and the expiry, so nothing in
    /// this type checks their format.
    /// </summary>
    public class SamlConfigModel : IIdpConfigModel
    {
        public string SamlEntityId { get; set; }

        /// <summary>
        /// Text rather than a flag; the sample uses "yes".
        /// </summary>
        public string SamlSignAuthRequest { get; set; }

        public string SamlSingleSignOnServiceUrl { get; set; }

        public string SamlSingleSignOnServiceBinding { get; set; }

        /// <summary>
        /// The response signing choice, also as text; the sample value is MustSignResponse.
        /// </summary>
        public string SamlResponse { get; set; }

        public string SamlAuthenticationContext { get; set; }

        public string SamlAuthenticationContextComparison { get; set; }

        public string SamlLogoutUrl { get; set; }

        public string SamlAttributeNameForSid { get; set; }

        public string SamlAttributeNameForUpn { get; set; }

        public string SamlAttributeNameForEmail { get; set; }

        public string SamlAttributeNameForAdOid { get; set; }

        public string SamlAttributeNameForAdForest { get; set; }

        public string SamlAttributeNameForAdDomain { get; set; }

        public string SamlAttributeNameForUserDisplayName { get; set; }

        public string SamlAttributeNameForUserGivenName { get; set; }

        public string SamlAttributeNameForUserFamilyName { get; set; }

        /// <summary>
        /// Certificate details sit flat on this type; in SamlConnectionModel they live in
        /// SamlCertInfo instead, where the public key is named PublicKey and the expiry NotAfter.
        /// </summary>
        public string SamlCertPublicKey { get; set; }

        public string SamlCertCN { get; set; }

        public string SamlCertFileName { get; set; }

        public string SamlCertExpiration { get; set; }

        /// <summary>
        /// Returns a new instance on each read, so callers may change it without affecting later
        /// reads.
        /// </summary>
        public static SamlConfigModel Sample
        {
            get
            {
                return new SamlConfigModel
                {
                    SamlEntityId = "https://idp.example",
                    SamlSignAuthRequest = "yes",
                    SamlSingleSignOnServiceUrl = "https://idp.example",
                    SamlSingleSignOnServiceBinding = "HttpRedirect",
                    SamlResponse = "MustSignResponse",
                    SamlAuthenticationContext = "PasswordProtectedTransport",
                    SamlAuthenticationContextComparison = "Minimum",
                    SamlLogoutUrl = "https://idp.example",
                    SamlAttributeNameForSid = "cip_sid",
                    SamlAttributeNameForUpn = "cip_upn",
                    SamlAttributeNameForEmail = "cip_email",
                    SamlAttributeNameForAdOid = "cip_oid",
                    SamlAttributeNameForAdForest = "cip_forest",
                    SamlAttributeNameForAdDomain = "cip_domain",
                    SamlAttributeNameForUserDisplayName = "displayName",
                    SamlAttributeNameForUserGivenName = "givenName",
                    SamlAttributeNameForUserFamilyName = "familyName",
                    SamlCertPublicKey = "MIIBCgKCAQEAwtRwa0ycJMvzAXGy0OrZAiMVP5kqX7UfORq+2IMzp0g0Gok6SySokQBuKDY9EbbFuIjHDhIgKhN/M4WlAhBQ9J79/KBDlCnGo1/q8UPBEOeoYwXamu7wANQGxI98fdGxWCW7v95e193BBicQZ3c0AZOZXBENf5P8/WNzhbTmX65WT0WuLgEUhRS/s6GG6ZXQ0Qj21UekG+e1OApCBz10ufZs68lyTat/VtGgMSSi/SKBQVy0Q4cMAOn+YZIIAFV8pkQ7HK47n3qtD9nvUeIqvkAJ2ZX4JAiKDHL8O16qx07TfvAAXXOJu+tX7+o/jEFRbli5uVCKAfg4lzDHi0IG0QIDAQAB",
                    SamlCertCN = "sso.example SSO Provider",
                    SamlCertFileName = "samlCert.pem",
                    SamlCertExpiration = System.DateTimeOffset.MaxValue.ToString("o")
                };
            }
        }
    }

    /// <summary>
    /// Validated input for a SAML connection; the attributes run per property, and Required rejects
    /// null, empty and whitespace-only strings.
    /// </summary>
    public sealed class SamlConnectionModel
    {
        /// <summary>
        /// Must be present and at most 1024 characters long.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(1024)]
        public string SamlEntityId { get; set; }

        /// <summary>
        /// CustomValidation looks up the helper method by name when validation runs; nameof turns a
        /// renamed or removed method into a compile error instead of a failure at that point.
        /// </summary>
        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlSignAuthRequest))]
        public string SamlSignAuthRequest { get; set; }

        /// <summary>
        /// HttpsUrlValidation carries its own Required flag, so no separate Required attribute is
        /// placed on this URL.
        /// </summary>
        [Sanitize]
        [HttpsUrlValidation(Required = true)]
        public string SamlSingleSignOnServiceUrl { get; set; }

        /// <summary>
        /// The binding value, such as the sample's HttpRedirect, is checked by the helper's binding
        /// method.
        /// </summary>
        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlBindingMechanism))]
        public string SamlSingleSignOnServiceBinding { get; set; }

        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlResponseSigningOption))]
        public string SamlResponse { get; set; }

        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlAuthContext))]
        public string SamlAuthenticationContext { get; set; }

        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlAuthContextComparison))]
        public string SamlAuthenticationContextComparison { get; set; }

        /// <summary>
        /// Optional here (Required = false); when a value is given it goes through the same URL
        /// check as the sign-on URL.
        /// </summary>
        [Sanitize]
        [HttpsUrlValidation(Required = false)]
        public string SamlLogoutUrl { get; set; }

        /// <summary>
        /// Identifier is qualified because this file imports Cws.Api.Validation rather than
        /// ApiModels.Validation, and ApiModels resolves against the enclosing Obrotro.CloudServices
        /// namespace. The attribute-name fields from here on are all optional.
        /// </summary>
        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForSid { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForUpn { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForEmail { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForAdOid { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForAdForest { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForAdDomain { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForUserDisplayName { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForUserGivenName { get; set; }

        [Sanitize]
        [ApiModels.Validation.Identifier]
        public string SamlAttributeNameForUserFamilyName { get; set; }

        /// <summary>
        /// Required, with the name checked by the helper; the sample uses samlCert.pem.
        /// </summary>
        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlCertFileName))]
        public string SamlCertFileName { get; set; }

        /// <summary>
        /// Required only demands that the object be present; NotAfter, PublicKey and CommonName
        /// inside it carry their own attributes.
        /// </summary>
        [Sanitize]
        [Required]
        public SamlCertInfoModel SamlCertInfo { get; set; }

        /// <summary>
        /// Uses the same settings values as SamlConfigModel.Sample, while the certificate fields
        /// come from SamlCertInfoModel.Sample.
        /// </summary>
        public static SamlConnectionModel Sample
        {
            get
            {
                return new SamlConnectionModel
                {
                    SamlEntityId = "https://idp.example",
                    SamlSignAuthRequest = "yes",
                    SamlSingleSignOnServiceUrl = "https://idp.example",
                    SamlSingleSignOnServiceBinding = "HttpRedirect",
                    SamlResponse = "MustSignResponse",
                    SamlAuthenticationContext = "PasswordProtectedTransport",
                    SamlAuthenticationContextComparison = "Minimum",
                    SamlLogoutUrl = "https://idp.example",
                    SamlAttributeNameForSid = "cip_sid",
                    SamlAttributeNameForUpn = "cip_upn",
                    SamlAttributeNameForEmail = "cip_email",
                    SamlAttributeNameForAdOid = "cip_oid",
                    SamlAttributeNameForAdForest = "cip_forest",
                    SamlAttributeNameForAdDomain = "cip_domain",
                    SamlAttributeNameForUserDisplayName = "displayName",
                    SamlAttributeNameForUserGivenName = "givenName",
                    SamlAttributeNameForUserFamilyName = "familyName",
                    SamlCertFileName = "samlCert.pem",
                    SamlCertInfo = SamlCertInfoModel.Sample
                };
            }
        }
    }

    /// <summary>
    /// Certificate details for SamlConnectionModel: expiry text, public key text and an optional
    /// common name.
    /// </summary>
    public sealed class SamlCertInfoModel
    {
        /// <summary>
        /// Kept as text and checked by the helper's expiry method; the sample supplies a date in
        /// round-trip "o" form.
        /// </summary>
        [Sanitize]
        [Required]
        [CustomValidation(typeof(SamlConnectionValidationHelper), nameof(SamlConnectionValidationHelper.ValidateSamlCertExpiration))]
        public string NotAfter { get; set; }

        /// <summary>
        /// Required plus MinLength(1): the key text must be present and at least one character
        /// long.
        /// </summary>
        [Sanitize]
        [Required]
        [MinLength(1)]
        public string PublicKey { get; set; }

        /// <summary>
        /// Optional; ShortString is qualified to the ApiModels.Validation namespace for the same
        /// reason as Identifier above.
        /// </summary>
        [Sanitize]
        [ApiModels.Validation.ShortString]
        public string CommonName { get; set; }

        /// <summary>
        /// Built fresh on each read; NotAfter becomes 9999-12-31T23:59:59.9999999+00:00, so the
        /// expiry lies far beyond any current date.
        /// </summary>
        public static SamlCertInfoModel Sample
        {
            get
            {
                SamlCertInfoModel sample = new SamlCertInfoModel();
                sample.NotAfter = System.DateTimeOffset.MaxValue.ToString("o");
                sample.PublicKey = "MIIFqjCCBJKgAwIBAgIKL5oHKwAAAAAAJzANBgkqhkiG9w0BAQUFADBGMRUwEwYKCZImiZPyLGQBGRYFbG9jYWwxFTATBgoJkiaJk/IsZAEZFgVqbWxhYjEWMBQGA1UEAxMNam1sYWItSk1EQy1DQTAeFw0xMjA1MzAyMjAzMjFaFw0xMzA1MzAyMjAzMjFaMHYxCzAJBgNVBAYTAlVTMQswCQYDVQQIEwJOQzEQMA4GA1UEBxMHUmFsZWlnaDEPMA0GA1UEChMGQ2l0cml4MRIwEAYDVQQLEwlTaGFyZUZpbGUxIzAhBgNVBAMTGnNoYXJlZmlsZS5jb20gU1NPIFByb3ZpZGVyMIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAwtRwa0ycJMvzAXGy0OrZAiMVP5kqX7UfORq+2IMzp0g0Gok6SySokQBuKDY9EbbFuIjHDhIgKhN/M4WlAhBQ9J79/KBDlCnGo1/q8UPBEOeoYwXamu7wANQGxI98fdGxWCW7v95e193BBicQZ3c0AZOZXBENf5P8/WNzhbTmX65WT0WuLgEUhRS/s6GG6ZXQ0Qj21UekG+e1OApCBz10ufZs68lyTat/VtGgMSSi/SKBQVy0Q4cMAOn+YZIIAFV8pkQ7HK47n3qtD9nvUeIqvkAJ2ZX4JAiKDHL8O16qx07TfvAAXXOJu+tX7+o/jEFRbli5uVCKAfg4lzDHi0IG0QIDAQABo4ICaDCCAmQwDgYDVR0PAQH/BAQDAgWgMD0GCSsGAQQBgjcVBwQwMC4GJisGAQQBgjcVCIHtqTCHnbglhImVAYaG0H2Dr7YyX4fsphiDr8wHAgFkAgECMB0GA1UdDgQWBBSwNHgTk5XuiDrewm/u2emHaIHTyzAfBgNVHSMEGDAWgBT6K8ikBl+mqovbgzob2XR8kjQsBjCByAYDVR0fBIHAMIG9MIG6oIG3oIG0hoGxbGRhcDovLy9DTj1qbWxhYi1KTURDLUNBLENOPUpNREMsQ049Q0RQLENOPVB1YmxpYyUyMEtleSUyMFNlcnZpY2VzLENOPVNlcnZpY2VzLENOPUNvbmZpZ3VyYXRpb24sREM9am1sYWIsREM9bG9jYWw/Y2VydGlmaWNhdGVSZXZvY2F0aW9uTGlzdD9iYXNlP29iamVjdENsYXNzPWNSTERpc3RyaWJ1dGlvblBvaW50MIG/BggrBgEFBQcBAQSBsjCBrzCBrAYIKwYBBQUHMAKGgZ9sZGFwOi8vL0NOPWptbGFiLUpNREMtQ0EsQ049QUlBLENOPVB1YmxpYyUyMEtleSUyMFNlcnZpY2VzLENOPVNlcnZpY2VzLENOPUNvbmZpZ3VyYXRpb24sREM9am1sYWIsREM9bG9jYWw/Y0FDZXJ0aWZpY2F0ZT9iYXNlP29iamVjdENsYXNzPWNlcnRpZmljYXRpb25BdXRob3JpdHkwHQYDVR0lBBYwFAYIKwYBBQUHAwEGCCsGAQUFBwMCMCcGCSsGAQQBgjcVCgQaMBgwCgYIKwYBBQUHAwEwCgYIKwYBBQUHAwIwDQYJKoZIhvcNAQEFBQADggEBADR0Y0kQiXuGCb0CwGmA63OyV0p6sBgZIGyDaAGrPDbOtsoXW6eazX2w23Czn1gZHy/EqfzYR+Av3nz/EANzXmZBfDNG7nWSr48jYBIU1H8FOe42Z62EHBYfDM1tTSXmywD3wnZhIbKe89vkuvBA2v2JPmDxm7t7r+qqaq5V5d5RaiA7S1jZG6B288kDijeczSbuvfCz2FHiLhX/1lSIQfEF+R20y+LtGe9SmzRUYW2GIBUppvTAAOriQ4Tx08rScwcRxRf28uHFxJKMJ146b3v3DA4ARrpUZgOK9KrhKDTMJxue6451uFy9IhD4EaC1OWtSBzkr6kdjPT1d8fdJrKg=";
                sample.CommonName = "sso.example SSO Provider";
                return sample;
            }
        }
    }
}
