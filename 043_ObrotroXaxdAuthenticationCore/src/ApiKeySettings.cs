using Microsoft.Extensions.Configuration;
using System;
using System.Linq;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    ///     The ApiKeySettings class is used to hold the settings for the API key authentication provider.
    /// </summary>
    public sealed class ApiKeySettings
    {
        /// <summary>
        ///     Gets the API key.
        /// </summary>
        /// <value>
        ///     The API key.
        /// </value>
        public string ApiKey { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether this provider is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled { get; private set; }

        /// <summary>
        ///     Gets the name of the provider.
        /// </summary>
        /// <value>
        ///     The name of the provider.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        ///     Loads the settings from the given configuration section.
        /// </summary>
        /// <param name="settings">The settings as a ConfigurationSection element.</param>
        /// <exception cref="ArgumentNullException">Throws if settings is null.</exception>
        public static ApiKeySettings FromConfiguration(IConfigurationSection settings)
        {
            // A null section is a caller error and throws, unlike a section that merely lacks
            // providers.
            if (settings == null) throw new ArgumentNullException(nameof(settings), Resource.ConfigurationSectionMissing);

            // A missing Providers section yields no children, so the result is null.
            IConfigurationSection[] providers = settings.GetSection("Providers").GetChildren().ToArray();

            // Only a provider whose Name equals "ApiKey", ignoring case, and whose Enabled flag is
            // true is taken; the first match in configuration order wins. A missing Enabled value
            // counts as false, and a missing APIKEY becomes an empty string, so an enabled
            // provider with no key still yields settings. With no match the method returns null
            // rather than throwing.
            return providers.Select(prov => new { prov, name = prov.GetValue<string>("Name") })
                            .Select(@as => new { @as, enabled = @as.prov.GetValue("Enabled", false) })
                            .Select(@as => new { @as, apiKey = @as.@as.prov.GetValue("APIKEY", string.Empty) })
                            .Where(@as => string.Equals(@as.@as.@as.name, "ApiKey", StringComparison.OrdinalIgnoreCase) && @as.@as.enabled)
                            .Select(@as => new ApiKeySettings { ApiKey = @as.apiKey, Enabled = @as.@as.enabled, Name = @as.@as.@as.name })
                            .FirstOrDefault();
        }
    }
}
