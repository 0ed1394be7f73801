/*
 * Gathers one customer's identity-provider configuration in a single flat object: the auth domain
 * link, device and notification settings, and property bags for each provider kind the class
 * names. No property carries a validation or sanitize attribute, so nothing at this level checks
 * the values. Most provider settings are string-to-string dictionaries, so numbers, flags and
 * dates inside them travel as text. GetCipConfigsResult carries a sequence of these with a
 * NextToken string.
 */
using System;
using System.Collections.Generic;
using Obrotro.CloudServices.Cws.Api.CustomersIdpConfigs;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.Cws.Api.CipConfigurationModels
{
    public sealed class CipConfigModel
    {
        //Auth
        public string AuthDomainName { get; set; }
        /// <summary>
        /// Connected and the other bool and int settings default to false and 0 when never set; the
        /// sample leaves Connected at false.
        /// </summary>
        public bool Connected { get; set; }
        /// <summary>
        /// CustomerId and IdpConfigId are plain strings here with no format attribute, unlike the
        /// CustomerId attribute used on BannerFullStatusModel.
        /// </summary>
        public string CustomerId { get; set; }

        //Idp
        public string IdpConfigId { get; set; }

        //Devices
        public bool MultipleDevices { get; set; }
        public bool NotificationsEnabled { get; set; }
        /// <summary>
        /// A plain int with no range check, so zero or negative values are accepted; the code
        /// states no unit for the sample's 15.
        /// </summary>
        public int NotificationsTime { get; set; }

        /// <summary>
        /// Values are UInt64, so the sample literal fits even though it exceeds Int32's 2147483647
        /// maximum; as a positive long constant it converts to ulong implicitly. Keys are free
        /// strings.
        /// </summary>
        public Dictionary<string, UInt64> DevicesLastResetTime { get; set; }

        //OpenId
        public string IssuerFqdn { get; set; }
        /// <summary>
        /// The sample leaves IssuerFqdn and ClientId null, as it does Nickname and
        /// AzureAdIdpConfigs.
        /// </summary>
        public string ClientId { get; set; }

        //Okta
        public IDictionary<string, string> OktaProperties { get; set; }

        //Google
        public IDictionary<string, string> GoogleProperties { get; set; }

        //Radius
        public IList<IDictionary<string, string>> RadiusPropertiesList { get; set; }

        //SAML
        public IDictionary<string, string> SamlProperties { get; set; }

        //Azure AD
        public IdpConnectionModel AzureAdIdpConfigs { get; set; }

        public string Nickname { get; set; }

        /// <summary>
        /// Each read builds a new instance, and the Radius entry's Id comes from Guid.NewGuid, so
        /// no two samples share that Id.
        /// </summary>
        public static CipConfigModel Sample
        {
            get
            {
                // RadiusPropertiesList is a list of dictionaries, so several entries can sit side
                // by side; in the sample, ServerPort, IsPrimaryServer and SamlCertExpiration hold
                // text, so consumers must parse them.
                return new CipConfigModel
                {
                    AuthDomainName = string.Empty,
                    CustomerId = "acme",
                    DevicesLastResetTime = new Dictionary<string, UInt64>
                    {
                        {"Today", 7934076125}
                    },
                    IdpConfigId = "AdOtp",
                    MultipleDevices = true,
                    NotificationsEnabled = true,
                    NotificationsTime = 15,
                    OktaProperties =
                        new Dictionary<string, string>
                        {
                            {"OktaDomain", "https://obrotro.okta.example"},
                            {"OktaClientId", "12121-12-1221-1212"},
                            {"OktaApiTokenKey", "asasd2dsds=="},
                            {"OktaClientSecretKey", "asasdsdsds=="}
                        },
                    GoogleProperties =
                        new Dictionary<string, string>
                        {
                            {"GoogleClientEmail", "foobar@foo-bar-12345.iam.gserviceaccount.com"},
                            {"GoogleCustomerId", "test123"},
                            {"GoogleImpersonatedUser", "readonly@foobar.com"},
                            {"GooglePrivateKeyUuid", "1fb166de-6b10-4458-a9f7-7e19083396c4"}
                        },
                    SamlProperties =
                        new Dictionary<string, string>
                        {
                            {"SamlEntityId", "entityid"},
                            {"SamlSignAuthRequest", "yes"},
                            {"SamlSingleSignOnServiceUrl", "https://obrotro.cloud.example"},
                            {"SamlSingleSignOnServiceBinding", "HttpRedirect"},
                            {"SamlResponse", "MustSignResponse"},
                            {"SamlAuthenticationContext", "PasswordProtectedTransport"},
                            {"SamlAuthenticationContextComparison", "Minimum"},
                            {"SamlLogoutUrl", "https://obrotro.cloud.example"},
                            {"SamlAttributeNameForSid", "cip_sid"},
                            {"SamlAttributeNameForUpn", "cip_upn"},
                            {"SamlAttributeNameForEmail", "cip_email"},
                            {"SamlAttributeNameForAdOid", "cip_oid"},
                            {"SamlAttributeNameForAdForest", "cip_forest"},
                            {"SamlAttributeNameForAdDomain", "cip_domain"},
                            {"SamlAttributeNameForUserDisplayName", "displayName"},
                            {"SamlAttributeNameForUserFamilyName", "familyName"},
                            {"SamlAttributeNameForUserGivenName", "givenName"},
                            {"SamlCertFileName", "samlCert.pem"},
                            {"SamlCertPublicKey", "Mbcewefsf/dgqbm"},
                            {"SamlCertExpiration", "2020-09-25T15:22:07.0037074-04:00"}
                        },
                    RadiusPropertiesList =
                        new List<IDictionary<string, string>>
                        {
                            new Dictionary<string, string>
                            {
                                {"Id", Guid.NewGuid().ToString() },
                                {"ResourceLocation", "5A18F3E3-9C40-4BF1-9D30-7B418DE22DE6"},
                                {"ResourceLocationName", "RL2"},
                                {"ServerName", "SName2"},
                                {"ServerAddress", "203.0.113.1"},
                                {"ServerPort", "1813"},
                                {"NasId", "some fqdn"},
                                {"NasIpAddress", "203.0.113.2"},
                                {"Secret", "somesecret$"},
                                {"IsPrimaryServer", "false"},
                                {"Description", "some description of the server"},
                            }
                        }
                };
            }
        }
    }
}
