/*
 * Builds edge-server clients whose settings come from the injected configuration combined with a
 * caller-supplied base URI.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Obrotro.Configuration.Rest.Client;

public sealed class ConfigurationClientFactory : IConfigurationClientFactory
{
    /// <summary>
    /// Stays null when the factory is built through the configuration-only constructor.
    /// </summary>
    private readonly ILogger<ConfigurationClientFactory> _logger;
    private readonly IConfiguration _config;

    public ConfigurationClientFactory(IConfiguration config)
    {
        _config = config;
    }

    public ConfigurationClientFactory(ILogger<ConfigurationClientFactory> logger, IConfiguration config)
    {
        _logger = logger;
        _config = config;
    }

    public IEdgeServersClient GetEdgeServersClient(Uri baseUri)
    {
        // Each call builds a new client and resolves its settings again from _config and the given
        // baseUri.
        return new EdgeServersClient(ClientExtensionMethods.GetConfigurationClientConfiguration(_config, baseUri));
    }
}
