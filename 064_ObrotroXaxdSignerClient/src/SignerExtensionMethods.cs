using Obrotro.Xaxd.Rest.Client.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Authentication.Interfaces;
using Microsoft.Extensions.Configuration;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Signer.Client
{
    /// <summary>
    /// Provides methods for converting an object into a <see cref="IRequestSigner"/>.
    /// </summary>
    public static class SignerExtensionMethods
    {
        /// <summary>
        /// This caching dictionary is needed because we want the request signer instance cached per service.
        ///
        /// Creating the request signer caches the authentication token for a period of time.
        /// Since the authentication token is cached per service, by caching the request signer by service name,
        /// we prevent multiple HttpClients from repeatedly re-fetching tokens from the Microsoft Identity service.
        /// </summary>
        private static readonly ConcurrentDictionary<(IConfiguration key, string serviceName), IRequestSigner> _signersFromConfigSection = new ConcurrentDictionary<(IConfiguration, string), IRequestSigner>();

        /// <summary>
        /// Maps each profile type to the builder that reads its settings. CloudServices and
        /// ObviNex go to the same builder. Any type that GetRequestSigner can produce needs
        /// an entry here, or the indexer throws KeyNotFoundException.
        /// </summary>
        private static IReadOnlyDictionary<AuthenticationProfileType, Func<IConfiguration, string, IRequestSigner>> SignersFromConfigSection { get; } = new Dictionary<AuthenticationProfileType, Func<IConfiguration, string, IRequestSigner>>()
        {
            { AuthenticationProfileType.AzureAD, GetAzureAdRequestSigner },
            { AuthenticationProfileType.Cwc, GetObviNexRequestSigner },
            { AuthenticationProfileType.ObviNex, GetObviNexRequestSigner },
            { AuthenticationProfileType.None, GetNullRequestSigner },
            { AuthenticationProfileType.StaticToken, GetStaticTokenRequestSigner },
            { AuthenticationProfileType.Bearer, GetBearerTokenRequestSigner }
        };


        /// <summary>
        /// This caching dictionary is needed because we want the request signer instance cached per service.
        ///
        /// Creating the request signer caches the authentication token for a period of time.
        /// Since the authentication token is cached per service, by caching the request signer by service name,
        /// we prevent multiple HttpClients from repeatedly re-fetching tokens from the Microsoft Identity service.
        /// </summary>
        private static readonly ConcurrentDictionary<(string key, string serviceName), IRequestSigner> _signersFromRegistry = new ConcurrentDictionary<(string, string), IRequestSigner>();

        /// <summary>
        /// Same mapping as above for registry sources. It is limited to Windows because every
        /// builder it holds reads a RegistryKey.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        private static IReadOnlyDictionary<AuthenticationProfileType, Func<Microsoft.Win32.RegistryKey, string, IRequestSigner>> SignersFromRegistry { get; } = new Dictionary<AuthenticationProfileType, Func<Microsoft.Win32.RegistryKey, string, IRequestSigner>>()
        {
            { AuthenticationProfileType.AzureAD, GetAzureAdRequestSigner },
            { AuthenticationProfileType.Cwc, GetObviNexRequestSigner },
            { AuthenticationProfileType.ObviNex, GetObviNexRequestSigner },
            { AuthenticationProfileType.None, GetNullRequestSigner },
            { AuthenticationProfileType.StaticToken, GetStaticTokenRequestSigner },
            { AuthenticationProfileType.Bearer, GetBearerTokenRequestSigner }
        };


        /// <summary>
        /// This caching dictionary is needed because we want the request signer instance cached per service.
        ///
        /// Creating the request signer caches the authentication token for a period of time.
        /// Since the authentication token is cached per service, by caching the request signer by service name,
        /// we prevent multiple HttpClients from repeatedly re-fetching tokens from the Microsoft Identity service.
        /// </summary>
        private static readonly ConcurrentDictionary<(string key, string serviceName), IRequestSigner> _signersFromString = new ConcurrentDictionary<(string, string), IRequestSigner>();

        /// <summary>
        /// Same mapping for text sources. GetRequestSigner(string) only ever looks up
        /// ObviNex, AzureAd or Null here, so the other entries are reached only by direct
        /// calls.
        /// </summary>
        private static IReadOnlyDictionary<AuthenticationProfileType, Func<string, string, IRequestSigner>> SignersFromString { get; } = new Dictionary<AuthenticationProfileType, Func<string, string, IRequestSigner>>()
        {
            { AuthenticationProfileType.AzureAD, GetAzureAdRequestSigner },
            { AuthenticationProfileType.Cwc, GetObviNexRequestSigner },
            { AuthenticationProfileType.ObviNex, GetObviNexRequestSigner },
            { AuthenticationProfileType.None, GetNullRequestSigner },
            { AuthenticationProfileType.StaticToken, GetStaticTokenRequestSigner },
            { AuthenticationProfileType.Bearer, GetBearerTokenRequestSigner },
        };


        /// <summary>
        /// Converts a string to a <see cref="IRequestSigner"/>.
        /// 
        /// If the string starts with "-CCTrust", it instantiates a <see cref="ObviNexRequestSigner"/>.
        /// If the string starts with "-AzureAd", it instantiates an <see cref="AzureAdRequestSigner"/>.
        /// Otherwise, it instantiates a <see cref="NullRequestSigner"/>.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="serviceName">The service name.</param>
        /// <returns>An instance of a type that implements <see cref="IRequestSigner"/>.</returns>
        public static IRequestSigner GetRequestSigner(this string str, string serviceName)
        {
            // Any string without a recognised prefix falls through to a signer that adds no
            // headers.
            AuthenticationProfileType type = AuthenticationProfileType.None;

            // The match is ordinal and ignores case, so "-cctrust" and "-CCTRUST" both select
            // ObviNex. The string must not be null, because StartsWith is called on it
            // directly.
            if (str.StartsWith("-CCTrust", StringComparison.OrdinalIgnoreCase))
            {
                type = AuthenticationProfileType.ObviNex;
            }
            else if (str.StartsWith("-AzureAd", StringComparison.OrdinalIgnoreCase))
            {
                type = AuthenticationProfileType.AzureAD;
            }

            // The whole string, prefix included, is handed to the builder, which parses it into a
            // profile.
            return SignersFromString[type](str, serviceName);
        }

        /// <summary>
        /// Converts a <see cref="IConfigurationSection"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="section">The configuration section.</param>
        /// <param name="serviceName">The service name.</param>
        /// <returns>An instance of an type that implements <see cref="IRequestSigner"/>.</returns>
        public static IRequestSigner GetRequestSigner(this IConfiguration section, string serviceName)
        {
            // This reads the path "<serviceName>:Authentication:Type"; for service "Broker" that
            // is "Broker:Authentication:Type". A null section or a missing entry yields null here.
            var strAuthType = section?.GetSection($"{serviceName}:Authentication:Type")?.Value;
            var authType = AuthenticationProfileType.None;

            // An empty, missing or unparseable value keeps the Null type. Parsing ignores case,
            // and Enum.TryParse also accepts a numeric string that names a defined value.
            if (!string.IsNullOrEmpty(strAuthType) &&
                Enum.TryParse<AuthenticationProfileType>(strAuthType, true, out var requestedAuthType))
            {
                authType = requestedAuthType;
            }

            // When the type is Null, the builder ignores the section, so a null section still
            // returns a header-less signer.
            return SignersFromConfigSection[authType](section, serviceName);
        }

        /// <summary>
        /// Converts a <see cref="RegistryKey"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="serviceName">The service name.</param>
        /// <returns>An instance of an type that implements <see cref="IRequestSigner"/>.</returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static IRequestSigner GetRequestSigner(this Microsoft.Win32.RegistryKey key, string serviceName)
        {
            // A missing "AuthenticationType" value defaults to "ObviNex", not Null. A null
            // key gives null here and so selects Null. A value stored as a non-string registry
            // type makes this cast throw InvalidCastException.
            var strAuthType = (string)key?.GetValue("AuthenticationType", "ObviNex");
            AuthenticationProfileType authType = AuthenticationProfileType.None;

            if (!string.IsNullOrEmpty(strAuthType) &&
                Enum.TryParse<AuthenticationProfileType>(strAuthType, true, out var requestedAuthType))
            {
                authType = requestedAuthType;
            }

            return SignersFromRegistry[authType](key, serviceName);
        }

        /// <summary>
        /// Converts an <see cref="IConfigurationSection" /> containing Obrotro Cloud authentication credentials into a <see cref="ObviNexRequestSigner"/>.
        /// </summary>
        /// <param name="section">The configuration section.</param>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns>An instance of <see cref="ObviNexRequestSigner"/>.</returns>
        public static IRequestSigner GetObviNexRequestSigner(this IConfiguration section, string serviceName)
        {
            // The cache key is the configuration object itself plus the service name, so two
            // separately built configurations with identical content get separate signers. The
            // lookup comes first so that a hit constructs nothing. Under a race, GetOrAdd returns
            // the stored instance, and the signer built for the argument is dropped.
            if (!_signersFromConfigSection.TryGetValue((section, serviceName), out var result))
            {
                result = _signersFromConfigSection.GetOrAdd((section, serviceName), new ObviNexRequestSigner(section.GetSection(serviceName).GetAuthenticationProfile<ObviNexAuthenticationProfile>()));
            }

            return result;
        }

        /// <summary>
        /// Converts a <see cref="RegistryKey" /> containing Obrotro Cloud authentication credentials into a <see cref="ObviNexRequestSigner"/>.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns>An instance of <see cref="ObviNexRequestSigner"/>.</returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static IRequestSigner GetObviNexRequestSigner(this Microsoft.Win32.RegistryKey key, string serviceName)
        {
            // The cache key is the registry path (key.Name) rather than the RegistryKey object, so
            // separately opened handles to the same path share one signer and its cached token.
            if (!_signersFromRegistry.TryGetValue((key.Name, serviceName), out var result))
            {
                result = _signersFromRegistry.GetOrAdd((key.Name, serviceName), new ObviNexRequestSigner(key.GetAuthenticationProfile<ObviNexAuthenticationProfile>()));
            }

            return result;
        }

        /// <summary>
        /// Converts a serialized string containing Obrotro Cloud authentication credentials into a <see cref="ObviNexRequestSigner"/>.
        /// </summary>
        /// <param name="str">A serialized instance of a <see cref="ObviNexAuthenticationProfile"/>.</param>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns>An instance of <see cref="ObviNexRequestSigner"/>.</returns>
        public static IRequestSigner GetObviNexRequestSigner(this string str, string serviceName)
        {
            // The cache key is the full string content plus the service name. Identical strings
            // therefore reuse one signer, while any change in the string builds a new one.
            if (!_signersFromRegistry.TryGetValue((str, serviceName), out var result))
            {
                result = _signersFromRegistry.GetOrAdd((str, serviceName), new ObviNexRequestSigner(str.GetAuthenticationProfile<ObviNexAuthenticationProfile>()));
            }

            return result;
        }

        /// <summary>
        /// Converts a <see cref="RegistryKey" /> containing Obrotro Cloud legacy signer authentication credentials into a <see cref="ObviNexRequestSigner"/>.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <returns>An instance of <see cref="ObviNexRequestSigner"/>.</returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static ObviNexRequestSigner GetSigner(this Microsoft.Win32.RegistryKey key)
        {
            // This reads four fixed value names from the key, and a missing value leaves its field
            // null. This path has no cache: every call builds a new signer, so tokens are not
            // shared between the signers it returns.
            return new ObviNexRequestSigner(new ObviNexAuthenticationProfile()
            {
                CustomerId = (string)key.GetValue("TenantId"),
                ServiceKey = (string)key.GetValue("PrivateKey"),
                ServiceName = (string)key.GetValue("ServiceName"),
                InstanceId = (string)key.GetValue("InstanceId"),
                ProfileType = ObviNexProfileType.CloudServiceKey,
                InMemoryOnly = true
            });

        }

        /// <inheritdoc cref="NullRequestSigner"/>
        public static IRequestSigner GetNullRequestSigner(this IConfiguration section, string serviceName) => new NullRequestSigner();

        /// <inheritdoc cref="NullRequestSigner"/>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static IRequestSigner GetNullRequestSigner(this Microsoft.Win32.RegistryKey key, string serviceName) => new NullRequestSigner();

        /// <inheritdoc cref="NullRequestSigner"/>
        public static IRequestSigner GetNullRequestSigner(this string str, string serviceName) => new NullRequestSigner();


        /// <summary>
        /// Converts a <see cref="IConfigurationSection"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="section">The configuration section.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="AzureAdRequestSigner"/>.</returns>
        public static IRequestSigner GetAzureAdRequestSigner(IConfiguration section, string serviceName)
        {
            // This path has no cache, so each call creates a fresh signer that gets its own
            // tokens.
            return new AzureAdRequestSigner(section.GetSection(serviceName).GetAuthenticationProfile<AzureAdAuthenticationProfile>());
        }


        /// <summary>
        /// Converts a <see cref="RegistryKey"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="AzureAdRequestSigner"/>.</returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static IRequestSigner GetAzureAdRequestSigner(this Microsoft.Win32.RegistryKey key, string serviceName)
        {
            return new AzureAdRequestSigner(key.GetAuthenticationProfile<AzureAdAuthenticationProfile>());
        }

        /// <summary>
        /// Converts a serialized JSON string representing an <see cref="AzureAdAuthenticationProfile"/> into an <see cref="AzureAdRequestSigner"/>.
        /// </summary>
        /// <param name="str">The JSON string.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="AzureAdRequestSigner"/>.</returns>
        public static IRequestSigner GetAzureAdRequestSigner(this string str, string serviceName)
        {
            return new AzureAdRequestSigner(str.GetAuthenticationProfile<AzureAdAuthenticationProfile>());
        }


        /// <summary>
        /// Converts a <see cref="IConfigurationSection"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="section">The configuration section.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="StaticTokenRequestSigner"/>.</returns>
        public static IRequestSigner GetStaticTokenRequestSigner(IConfiguration section, string serviceName)
        {
            return new StaticTokenRequestSigner(section.GetSection(serviceName).GetAuthenticationProfile<StaticTokenAuthenticationProfile>());
        }


        /// <summary>
        /// Converts a <see cref="RegistryKey"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="StaticTokenRequestSigner"/>.</returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static IRequestSigner GetStaticTokenRequestSigner(this Microsoft.Win32.RegistryKey key, string serviceName)
        {
            return new StaticTokenRequestSigner(key.GetAuthenticationProfile<StaticTokenAuthenticationProfile>());
        }

        /// <summary>
        /// Converts a serialized JSON string representing an <see cref="StaticTokenAuthenticationProfile"/> into an <see cref="StaticTokenRequestSigner"/>.
        /// </summary>
        /// <param name="str">The JSON string.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="StaticTokenRequestSigner"/>.</returns>
        public static IRequestSigner GetStaticTokenRequestSigner(this string str, string serviceName)
        {
            return new StaticTokenRequestSigner(str.GetAuthenticationProfile<StaticTokenAuthenticationProfile>());
        }

        /// <summary>
        /// Converts a <see cref="IConfigurationSection"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="section">The configuration section.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="BearerTokenRequestSigner"/>.</returns>
        public static IRequestSigner GetBearerTokenRequestSigner(IConfiguration section, string serviceName)
        {
            return new BearerTokenRequestSigner(section.GetSection(serviceName).GetAuthenticationProfile<BearerTokenAuthenticationProfile>());
        }


        /// <summary>
        /// Converts a <see cref="RegistryKey"/> into an <see cref="IRequestSigner"/>.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="BearerTokenRequestSigner"/>.</returns>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static IRequestSigner GetBearerTokenRequestSigner(this Microsoft.Win32.RegistryKey key, string serviceName)
        {
            return new BearerTokenRequestSigner(key.GetAuthenticationProfile<BearerTokenAuthenticationProfile>());
        }

        /// <summary>
        /// Converts a serialized JSON string representing an <see cref="BearerTokenAuthenticationProfile"/> into an <see cref="BearerTokenRequestSigner"/>.
        /// </summary>
        /// <param name="str">The JSON string.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <returns>An instance of <see cref="BearerTokenRequestSigner"/>.</returns>
        public static IRequestSigner GetBearerTokenRequestSigner(this string str, string serviceName)
        {
            return new BearerTokenRequestSigner(str.GetAuthenticationProfile<BearerTokenAuthenticationProfile>());
        }
    }
}
