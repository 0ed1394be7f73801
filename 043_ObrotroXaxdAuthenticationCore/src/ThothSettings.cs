using System;
using System.Linq;
using Microsoft.Extensions.Configuration;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// Class representing the CWC's thoth configuration settings
    /// </summary>
    public sealed class ThothSettings
    {
        /// <summary>
        /// Gets the name of the delegation token claims transformation provider
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets whether or not the delegation token claims transformation is enabled (defaults to false if not specified)
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Gets the URL of the delegation token claims transformation endpoint
        /// </summary>
        public Uri Url { get; private set; }

        /// <summary>
        /// Creates thoth settings from configuration
        /// </summary>
        /// <param name="settings">The configuration section containing the cwc settings</param>
        /// <returns>The CWC thoth settings</returns>
        public static ThothSettings FromConfiguration(Microsoft.Extensions.Configuration.IConfigurationSection settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings), Resource.ConfigurationSectionMissing);
            }

            // A missing or empty Enabled key reads as false, so the whole section is then ignored.
            var enabled = settings.GetValue<bool>("Enabled");

            if (enabled)
            {
                // Takes the first child of Providers whose Name is "Thoth" (any case) and whose
                // own Enabled is true; later matches are ignored.
                var thoth = settings
                    .GetSection("Providers")
                    .GetChildren()
                    .Select(prov => (prov,
                        name: prov.GetValue<string>("Name")))
                    .Select(@t => (@t, enabled: @t.prov.GetValue<bool>("Enabled")))
                    .Where(@t => @t.Item1.name.Equals("Thoth", StringComparison.OrdinalIgnoreCase) && @t.enabled)
                    .Select(@t => new ThothSettings {
                        Url = new Uri(@t.Item1.prov.GetValue<string>("Url")), Enabled = true,
                        Name = @t.Item1.name
                    }).FirstOrDefault();

                // Null when no enabled Thoth provider exists. A matching provider without a Name
                // throws NullReferenceException, and a missing or relative Url makes the Uri
                // constructor throw.
                return thoth;
            }
        
            // Null, not a disabled instance, when the top-level Enabled flag is off.
            return null;
        }
    }
}
