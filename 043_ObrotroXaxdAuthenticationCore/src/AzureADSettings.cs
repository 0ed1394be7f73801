using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Obrotro.Xaxd.Utils.Dynamic;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// Authentication settings for AzureAD provider
    /// </summary>
    public sealed class AzureADSettings
    {
        /// <summary>
        /// The name of the provider. For AzureAD must always be 'AzureAD'
        /// </summary>
        public string Name { get;  private set; }

        /// <summary>
        /// Is the provider enabled.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// The oauth2 flow to use for authentication. Can be 'implicit' or 'code'
        /// </summary>
        public string Flow { get;  private set; }

        /// <summary>
        /// The oauth2 realm
        /// </summary>
        public Uri Realm { get; private set; }

        /// <summary>
        /// The Issuer 
        /// </summary>
        public Uri Issuer { get; private set; }

        /// <summary>
        /// The STS discovery endpoint for metadata discovery
        /// </summary>
        public Uri StsDiscoveryEndpoint { get; private set; }

        /// <summary>
        /// The application id configured in AzureAD for this application
        /// </summary>
        public string ApplicationId { get; private set; }

        /// <summary>
        /// The oauth2 authorization url to use
        /// </summary>
        public Uri AuthorizationUrl { get;  private set; }

        /// <summary>
        /// The oauth2 token url to use
        /// </summary>
        public Uri TokenUrl { get; private set; }

		/// <summary>
		/// The list of alternate issuers that could be included in an identity token.
		/// </summary>
		public IList<Uri> AlternateIssuers { get; private set; } = new List<Uri>();

        /// <summary>
        /// Create a AzureAD settings object
        /// </summary>
        /// <param name="settings">The configuration settings</param>
        public static AzureADSettings FromConfiguration(IConfigurationSection settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings), Resource.ConfigurationSectionMissing);

            var enabled = settings.GetValue<bool>("Enabled");

            // When the section is disabled, providers are never read and null is returned, the
            // same as when no provider matches.
            if (enabled)
            {
                var providers = settings.GetSection("Providers").GetChildren();

                // Only the first provider named AzureAD (matched case-insensitively) that is also
                // enabled is used. If none matches, the result is null. A provider entry with no
                // Name throws here.
                return (from provider in providers
                        let name = provider.GetValue<string>("Name")
                        let enabled2 = provider.GetValue<bool>("Enabled")
                        where name.Equals("AzureAD", StringComparison.OrdinalIgnoreCase) && enabled2
                        let setting = new AzureADSettings
                        {
                            // AuthorizationUrl, Issuer and Realm are required; a missing value
                            // makes the Uri constructor throw. TokenUrl is optional and stays null
                            // when absent.
                            ApplicationId = provider.GetValue<string>(nameof(ApplicationId)),
                            AuthorizationUrl = new Uri(provider.GetValue<string>("AuthorizationUrl")),
                            TokenUrl = provider.GetValue<string>("TokenUrl", null) != null ? new Uri(provider.GetValue<string>("TokenUrl")) : null,
                            StsDiscoveryEndpoint = new Uri(provider.GetValue("StsDiscoveryEndpoint", "https://login.microsoftonline.com/common/v2.0/.well-known/openid-configuration")),
                            Issuer = new Uri(provider.GetValue<string>("Issuer")),
                            Realm = new Uri(provider.GetValue<string>(nameof(Realm))),
                            Flow = provider.GetValue<string>(nameof(Flow), "implicit"),
                            Enabled = true,
                            Name = name
                        }
                        select AddAlternateIssuers(setting)).FirstOrDefault();
            }

            return null;
        }

        public static AzureADSettings FromDynamic(dynamic settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));

            // Unlike FromConfiguration, the data is not checked for an enabled flag or a provider
            // name, and the result is always marked enabled with the name AzureAD.
            var authSettings = new AzureADSettings
            {
                ApplicationId = (string)settings.ApplicationId,
                AuthorizationUrl = new Uri(settings.AuthorizationUrl?.ToString()),
                StsDiscoveryEndpoint = DynamicHelper.HasProperty(settings, nameof(StsDiscoveryEndpoint)) ? new Uri(settings.StsDiscoveryEndpoint?.ToString()) : new Uri("https://login.microsoftonline.com/common/v2.0/.well-known/openid-configuration"),
                Issuer = new Uri(settings.Issuer?.ToString()),
                Realm = new Uri(settings.Realm?.ToString()),
                Flow = DynamicHelper.HasProperty(settings, nameof(Flow)) ? settings.Flow : "implicit",
                Enabled = true,
                Name = "AzureAD"
            };

            // This changes authSettings in place; the returned value is the same object.
            AddAlternateIssuers(authSettings);

            return authSettings;
        }

        static private AzureADSettings AddAlternateIssuers(AzureADSettings setting)
        {
            // Alternate issuers are only added for the older issuer host; any other issuer leaves
            // the list empty. Authority also includes a port when one is given, so a host with an
            // explicit port does not match.
            if (setting.Issuer.Authority.Equals("sts.windows.net", StringComparison.OrdinalIgnoreCase))
            {
                // The configured issuer itself is kept in the alternate list alongside its newer
                // form.
                setting.AlternateIssuers.Add(setting.Issuer);
                setting.AlternateIssuers.Add(new Uri(setting.Issuer.ToString().Replace(oldValue: "sts.windows.net", "login.microsoftonline.com") + "v2.0"));
            }

            return setting;
        }
    }
}
