#if !NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

using Obrotro.Xaxd.Cloud.ServiceRegistry;

using Obrotro.Xaxd.Rest.Client.Core;

using Obrotro.Xaxd.Signer.Client;

namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    /// <summary>
    /// Extension methods that make it easing to use this library with various options of configurations
    /// </summary>
    public static class ClientExtensionMethods
    {
        /// <summary>
        /// Parses service registry client settings in the provided configuration section and creates client configuration object. "null" can be returned in case if no such configuration.
        /// </summary>
        /// <param name="section">Configuration section with client settings to by parsed.</param>
        /// <returns>Service registry client configuration. Can be null if such configuration is not present in the provided section.</returns>
        public static ServiceRegistryClientConfiguration GetServiceRegistryClientConfiguration(this IConfiguration section)
        {
            return GetClientConfiguration(section);
        }

        /// <summary>
        /// Open registry key that contains client settings and creates client configuration object. "null" can be returned in case if no such configuration.
        /// </summary>
        /// <param name="key">Registry key to parse.</param>
        /// <returns>Service registry client configuration. Can be null if such configuration is not present in the provided section.</returns>
        public static ServiceRegistryClientConfiguration GetServiceRegistryClientConfiguration(this RegistryKey key)
        {
            return GetClientConfiguration(key);
        }

        /// <summary>
        /// Extension method to construct a service registry client on a given URI with
        /// provided profile and profile store. The client authentication credentials are
        /// constructed from the FMA profile obtained by using the provided profile and profile store.
        /// </summary>
        /// <param name="url">Url where the service is running</param>
        /// <param name="profileStore">FMA profile store to use. Can be null to use default.</param>
        /// <param name="profile">FMA profile name. Should be "null" to use default.</param>
        /// <param name="useAnonymousAccess">Set to true if the service calls should be anonymous. false otherwise.</param>
        /// <returns>Service registry client or "null" if client can't be constructed.</returns>
        /// <exception cref="System.ArgumentNullException">If url is null</exception>
        /// <exception cref="System.UriFormatException">If url format is not valid</exception>
        /// <exception cref="System.ArgumentException">If url format is an absolute Uri that is not valid for base address</exception>
        public static Client GetServiceRegistryClient(this Uri url, string profileStore, string profile, bool useAnonymousAccess, ILogger? logger = null)
        {
            var configuration = url.GetClientConfiguration<ServiceRegistryClientConfiguration>(profileStore: profileStore,
                profile: profile, useAnonymousAccess: useAnonymousAccess, telemetrySource: null, logger: logger);
            return new Client(configuration);
        }

        /// <summary>
        /// Add service registry client as DI dependency. It will use HttpClient master that has various
        /// resilience policies defined in its constructor.
        /// </summary>
        /// <param name="services">Service collection</param>
        /// <param name="configuration">Service registry client configuration</param>
        /// <returns>Service collection for further configurations</returns>
        /// <exception cref="System.ArgumentNullException">If either services or configuration is null</exception>
        public static IServiceCollection AddServiceRegistryClient(this IServiceCollection services, ServiceRegistryClientConfiguration configuration)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            services.AddSingleton<ServiceRegistryClientConfiguration>(configuration);
            services.AddHttpClient<Client>(configuration);

            services.TryAdd(ServiceDescriptor.Singleton<IClient, Client>());
            return services;
        }

        private static ServiceRegistryClientConfiguration? GetClientConfiguration(IConfiguration section)
        {
            var enabledSetting = section.GetSection("ServiceRegistryV1:Enabled")?.Value;
            enabledSetting = enabledSetting ?? (section.GetSection("ServiceRegistryV1").Exists() ? "true" : "false");

            if (!string.IsNullOrEmpty(enabledSetting) && bool.Parse(enabledSetting))
            {
                var url = section.GetSection("ServiceRegistryV1:Url").Value;
                var useGrpcSetting = section.GetSection("ServiceRegistryV1:UseGrpc")?.Value;
                var useGrpc = !string.IsNullOrEmpty(useGrpcSetting) && bool.Parse(useGrpcSetting);
                var configuration = new ServiceRegistryClientConfiguration()
                {
                    RequestSigner = section.GetRequestSigner("ServiceRegistryV1"),
                    BaseAddress = new Uri(url),
                    UseGrpc = useGrpc,
                };

                var blackListedHeaders = section.GetSection("ServiceRegistryV1:HeaderBlacklist")?.Value;
                configuration.ExtendedConfiguration.AddBlackListedHeaders(blackListedHeaders);

                return configuration;
            }

            return null;
        }

        private static ServiceRegistryClientConfiguration? GetClientConfiguration(RegistryKey key)
        {
            RegistryKey? sectionKey;
            bool useGrpc;

            if (OperatingSystem.IsWindows())
            {
                sectionKey = key.OpenSubKey("ServiceRegistry", RegistryKeyPermissionCheck.Default, RegistryRights.ExecuteKey);
                if (sectionKey != null)
                {
                    using (sectionKey)
                    {
                        var sUseGrpc = (string?)sectionKey.GetValue("UseGrpc", null);
                        useGrpc = !string.IsNullOrEmpty(sUseGrpc) && bool.Parse(sUseGrpc);

                        var configuration = new ServiceRegistryClientConfiguration()
                        {
                            RequestSigner = key.GetRequestSigner("ServiceRegistryV1"),
                            BaseAddress = new Uri((string)sectionKey.GetValue("Url")!),
                            UseGrpc = useGrpc,
                        };

                        var blackListedHeaders = (string?)sectionKey.GetValue("HeaderBlacklist", null);
                        configuration.ExtendedConfiguration.AddBlackListedHeaders(blackListedHeaders);

                        return configuration;
                    }
                }
            }
            return null;
        }
    }
}
#endif
