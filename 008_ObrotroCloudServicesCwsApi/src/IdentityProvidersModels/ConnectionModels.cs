using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using Obrotro.CloudServices.Cws.Api.Validation;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    /// <summary>
    /// A provider configuration read back by instance id (SamlConfigModel and the like).
    /// </summary>
    public interface IIdpConfigModel
    {
    }

    /// <summary>
    /// Issuer address and client id for adaptive authentication.
    /// </summary>
    public sealed class AdaptiveAuthenticationConnectionModel
    {
        [Sanitize]
        [Identifier]
        public string IssuerFqdn { get; set; }

        [Sanitize]
        [Identifier]
        public string ClientId { get; set; }

        public static AdaptiveAuthenticationConnectionModel Sample => new AdaptiveAuthenticationConnectionModel
        {
            IssuerFqdn = "issuer.example",
            ClientId = "e1b91429-4457-4ce1-9297-d2243b3f5275",
        };
    }

    /// <summary>
    /// Client id and issuer address for a gateway connection.
    /// </summary>
    public class GatewayConnectionModel
    {
        [Sanitize]
        [Identifier]
        public string ClientId { get; set; }

        [Sanitize]
        [Identifier]
        public string IssuerFqdn { get; set; }

        public static GatewayConnectionModel Sample => new GatewayConnectionModel
        {
            ClientId = "e1b91429-4457-4ce1-9297-d2243b3f5275",
            IssuerFqdn = "gateway.example",
        };
    }

    /// <summary>
    /// Permission setting for an Azure AD connection: the Azure AD application it uses.
    /// </summary>
    public sealed class AzureAdConnectionSettings
    {
        [Sanitize]
        [AzureAdPermission]
        public string AppPermission { get; set; }

        public static AzureAdConnectionSettings Sample => new AzureAdConnectionSettings
        {
            AppPermission = AzureAdApplicationsHelper.DefaultApp(false),
        };
    }

    /// <summary>
    /// The Azure AD tenant and application of a connected identity provider, as its status shows.
    /// </summary>
    public sealed class AzureAdConnection
    {
        public string TenantId { get; set; }

        public string AppPermission { get; set; }
    }

    /// <summary>
    /// Google service account email, private key and impersonated user.
    /// </summary>
    public sealed class GoogleConnectionModel
    {
        [Sanitize]
        [CustomEmailAddress]
        public string GoogleClientEmail { get; set; }

        [Sanitize]
        [LongString]
        public string GooglePrivateKey { get; set; }

        [Sanitize]
        [CustomEmailAddress]
        public string GoogleImpersonatedUser { get; set; }

        public static GoogleConnectionModel Sample => new GoogleConnectionModel
        {
            GoogleClientEmail = "foobar@foo-bar-12345.iam.gserviceaccount.com",
            GooglePrivateKey = "-----BEGIN PRIVATE KEY-----\nkey\n-----END PRIVATE KEY-----\n",
            GoogleImpersonatedUser = "readonly@foobar.com",
        };
    }

    /// <summary>
    /// Device settings of the Active Directory + one-time-password provider (the "Devices" part
    /// of CipConfigModel).
    /// </summary>
    public sealed class AdOtpConnectionModel
    {
        public bool MultipleDevices { get; set; }

        public bool NotificationsEnabled { get; set; }

        public int NotificationsTime { get; set; }

        public static AdOtpConnectionModel Sample => new AdOtpConnectionModel
        {
            MultipleDevices = true,
            NotificationsEnabled = true,
            NotificationsTime = 15,
        };
    }

    /// <summary>
    /// One RADIUS server of an Active Directory + RADIUS provider; the fields are the keys
    /// AdRadiusConstants names.
    /// </summary>
    public sealed class AdRadiusConnectionModel
    {
        [Sanitize]
        [Identifier]
        public string Id { get; set; }

        [Sanitize]
        [Identifier]
        public string ResourceLocation { get; set; }

        [Sanitize]
        [Name]
        public string ResourceLocationName { get; set; }

        [Sanitize]
        [Identifier]
        public string UnifiedConnectorId { get; set; }

        [Sanitize]
        [Name]
        public string ServerName { get; set; }

        [Sanitize]
        [Identifier]
        public string ServerAddress { get; set; }

        public int ServerPort { get; set; }

        [Sanitize]
        [Identifier]
        public string NasId { get; set; }

        [Sanitize]
        [Identifier]
        public string NasIpAddress { get; set; }

        [Sanitize]
        [ShortString]
        public string Secret { get; set; }

        [Sanitize]
        [LongString]
        public string Description { get; set; }

        public bool IsPrimaryServer { get; set; }

        public static AdRadiusConnectionModel Sample => new AdRadiusConnectionModel
        {
            ResourceLocation = "5A18F3E3-9C40-4BF1-9D30-7B418DE22DE6",
            ResourceLocationName = "RL2",
            ServerName = "SName2",
            ServerAddress = "203.0.113.1",
            ServerPort = 1813,
            NasId = "some fqdn",
            NasIpAddress = "203.0.113.2",
            Secret = "somesecret$",
            IsPrimaryServer = false,
            Description = "some description of the server",
        };
    }
}
