using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Obrotro.Configuration.Rest.Client;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Signer.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using ILoggerFactory = Microsoft.Extensions.Logging.ILoggerFactory;

namespace Obrotro.Configuration.Rest.Client;

public static class ClientExtensionMethods
{
    /// <summary>
    /// Read once when the type is first used, so every client built here reports the name of the
    /// host process rather than the default "Configuration" set by
    /// ConfigurationClientConfiguration.
    /// </summary>
    private static string CurrentProcessName = Process.GetCurrentProcess().ProcessName;
    /// <summary>
    /// Relative path that every base address built in this class ends with. The trailing slash
    /// matters: relative request paths resolved against a Uri without it would replace the last
    /// segment instead of appending to it.
    /// </summary>
    private const string BasePath = "obrotro/Configuration/api/";

    /// <summary>
    /// Constructs the base Uri for the REST API using the given host, port and TLS settings.
    /// </summary>
    public static Uri GetUri(this string hostName, ushort port, bool tlsEnabled)
    {
        return tlsEnabled
            ? new Uri($"https://{hostName}:{port}/{BasePath}")
            : new Uri($"http://{hostName}:{port}/{BasePath}");
    }

    /// <summary>
    /// Public entry point that builds a configuration from an IConfiguration and a root address,
    /// signing requests with the "Configuration" signer section. Unlike the per-client factories
    /// below, it does not set ClientName, so the default from ConfigurationClientConfiguration is
    /// kept.
    /// </summary>
    public static ConfigurationClientConfiguration GetConfigurationClientConfiguration(this IConfiguration config, Uri baseUri)
    {
        return config.GetClientConfiguration(baseUri);
    }

    private static ConfigurationClientConfiguration  GetClientConfiguration(this IConfiguration config, Uri baseUri)
    {
        // The message string is passed as the parameter name, so ParamName carries this text
        // rather than "baseUri".
        if (baseUri == null)
        {
            throw new ArgumentNullException("Configuration base uri is not configured");
        }
        var normalizedUri = new Uri(baseUri.ToString().Trim('/') + "/" + BasePath);

        return new ConfigurationClientConfiguration
        {
            RequestSigner = config.GetRequestSigner("Configuration"),
            BaseAddress = normalizedUri
        };
    }

    /// <summary>
    /// Registers one factory for the whole container. It captures the IConfiguration passed here
    /// rather than resolving one from the provider. A null config is not rejected here; it reaches
    /// the factory when the factory is first resolved.
    /// </summary>
    public static IServiceCollection AddConfigurationClientFactory(this IServiceCollection services, IConfiguration config)
    {
        if (services == null) throw new ArgumentNullException(nameof(services));
        // The lambda runs only on the first resolution of the singleton. GetService returns null
        // if no logger is registered, and the factory receives that null.
        services
            .AddSingleton<IConfigurationClientFactory>(provider =>
                new ConfigurationClientFactory(provider.GetService<Microsoft.Extensions.Logging.ILogger<ConfigurationClientFactory>>(), config));
        return services;
    }
    
    
    /// <summary>
    /// Shared setup for every factory that takes a virtual site descriptor: the caller's address is
    /// used as given, with no BasePath normalisation, so it must already include the API path.
    /// </summary>
    private static ConfigurationClientConfiguration ClientConfiguration(
        IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
        return new ConfigurationClientConfiguration
        {
            BaseAddress = baseAddress,
            ClientName = CurrentProcessName,
            RequestSigner = ObviNexRequestSigner(virtualSiteDescriptor)
        };
    }

    /// <summary>
    /// Builds a cloud signer from the tenant details held in the descriptor. A null descriptor
    /// throws NullReferenceException here, before any client is created.
    /// </summary>
    private static ObviNexRequestSigner ObviNexRequestSigner(
        IVirtualSiteDescriptor virtualSiteDescriptor)
    {
        // InMemoryOnly is set so the profile built from these fields is used only for this signer
        // and is not written to a profile store.
        return new ObviNexRequestSigner(new ObviNexAuthenticationProfile
        {
            CustomerId = virtualSiteDescriptor.CustomerName,
            ServiceKey = virtualSiteDescriptor.ServiceKey,
            ServiceName = virtualSiteDescriptor.ServiceName,
            InstanceId = virtualSiteDescriptor.ServiceInstanceId,
            // 081 names no ByorSdk kind; the descriptor carries a service key, as RegistryKey.GetSigner reads.
            ProfileType = ObviNexProfileType.CloudServiceKey,
            InMemoryOnly = true
        });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static EdgeServersClient GetEdgeServersClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      // Each call creates a new configuration and signer, so clients built from the same
      // descriptor share no signer state.
      return new EdgeServersClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static EdgeServersClient GetEdgeServersClient(this RegistryKey key, Uri baseAddress)
    {
      // The signer is read from the given registry key, so it is available only on Windows.
      // baseAddress is taken as given and must already end in the API path.
      return new EdgeServersClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static EdgeServersClient GetEdgeServersClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        // Both the profile store and the profile are looked up by name; the defaults select the
        // "DdcSingleTenant" profile in the "local" store. The fifth argument is always null in
        // these factories.
        return new EdgeServersClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static EdgeServersClient GetEdgeServersClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        // The given profile is used directly, with no store lookup.
        return new EdgeServersClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static EnvTestsRunnerClient GetEnvTestsRunnerClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      // Same construction as GetEdgeServersClient; only the client type differs.
      return new EnvTestsRunnerClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static EnvTestsRunnerClient GetEnvTestsRunnerClient(this RegistryKey key, Uri baseAddress)
    {
      return new EnvTestsRunnerClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static EnvTestsRunnerClient GetEnvTestsRunnerClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new EnvTestsRunnerClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static EnvTestsRunnerClient GetEnvTestsRunnerClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new EnvTestsRunnerClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FeaturesClient GetFeaturesClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new FeaturesClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static FeaturesClient GetFeaturesClient(this RegistryKey key, Uri baseAddress)
    {
      return new FeaturesClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FeaturesClient GetFeaturesClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new FeaturesClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FeaturesClient GetFeaturesClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new FeaturesClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FeatureTableClient GetFeatureTableClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new FeatureTableClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static FeatureTableClient GetFeatureTableClient(this RegistryKey key, Uri baseAddress)
    {
      return new FeatureTableClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FeatureTableClient GetFeatureTableClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new FeatureTableClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FeatureTableClient GetFeatureTableClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new FeatureTableClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    // The clients below have no interface or caller anywhere in the repo, so their routes are
    // unknown and their factories stay out of the build.
#if CONFIGURATION_UNCALLED_CLIENTS
    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FmaServiceClient GetFmaServiceClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new FmaServiceClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static FmaServiceClient GetFmaServiceClient(this RegistryKey key, Uri baseAddress)
    {
      return new FmaServiceClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FmaServiceClient GetFmaServiceClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new FmaServiceClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static FmaServiceClient GetFmaServiceClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new FmaServiceClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static LicensingClient GetLicensingClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new LicensingClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static LicensingClient GetLicensingClient(this RegistryKey key, Uri baseAddress)
    {
      return new LicensingClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static LicensingClient GetLicensingClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new LicensingClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static LicensingClient GetLicensingClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new LicensingClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ProductsClient GetProductsClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new ProductsClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static ProductsClient GetProductsClient(this RegistryKey key, Uri baseAddress)
    {
      return new ProductsClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ProductsClient GetProductsClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new ProductsClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ProductsClient GetProductsClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new ProductsClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static SearchClient GetSearchClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new SearchClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static SearchClient GetSearchClient(this RegistryKey key, Uri baseAddress)
    {
      return new SearchClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static SearchClient GetSearchClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new SearchClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static SearchClient GetSearchClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new SearchClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ServiceClient GetServiceClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new ServiceClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static ServiceClient GetServiceClient(this RegistryKey key, Uri baseAddress)
    {
      return new ServiceClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ServiceClient GetServiceClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new ServiceClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ServiceClient GetServiceClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new ServiceClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ServiceControlClient GetServiceControlClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new ServiceControlClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static ServiceControlClient GetServiceControlClient(this RegistryKey key, Uri baseAddress)
    {
      return new ServiceControlClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ServiceControlClient GetServiceControlClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new ServiceControlClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ServiceControlClient GetServiceControlClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new ServiceControlClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static SiteClient GetSiteClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new SiteClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static SiteClient GetSiteClient(this RegistryKey key, Uri baseAddress)
    {
      return new SiteClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static SiteClient GetSiteClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new SiteClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static SiteClient GetSiteClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new SiteClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }
#endif

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ZonesClient GetZonesClient(
        this IVirtualSiteDescriptor virtualSiteDescriptor,
        Uri baseAddress)
    {
      return new ZonesClient(ClientConfiguration(
            virtualSiteDescriptor,
            baseAddress));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static ZonesClient GetZonesClient(this RegistryKey key, Uri baseAddress)
    {
      return new ZonesClient(new ConfigurationClientConfiguration
      {
        BaseAddress = baseAddress,
        ClientName = CurrentProcessName,
        RequestSigner = key.GetSigner()
      });
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ZonesClient GetZonesClient(
        this Uri url,
        String profileStore = "local",
        String profile = "DdcSingleTenant",
        Boolean useAnonymousAccess = false,
        ILogger logger = null)
    {
        return new ZonesClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, profileStore,
            profile, useAnonymousAccess, null, logger));
    }

    /// <summary>
    /// Get a client configured to talk to a service in the ServiceBundle hosted in a datacenter.
    /// </summary>
    public static ZonesClient GetZonesClient(
        this Uri url,
        IAuthenticationProfile authenticationProfile)
    {
        return new ZonesClient(ConfigurationHelper.GetClientConfiguration<ConfigurationClientConfiguration>(url, authenticationProfile));
    }
}
