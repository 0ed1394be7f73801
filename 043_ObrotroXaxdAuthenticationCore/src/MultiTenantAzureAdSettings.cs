using System;
using System.Collections.Concurrent;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// Holds cached AzureAD settings per tenantId, which is the key.
    /// </summary>
    public sealed class MultiTenantAzureAdSettings
    {
        /// <summary>
        /// Tenant ids match without regard to case, so "Contoso" and "contoso" share one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, AzureADSettings> _settingsPerTenant
            = new ConcurrentDictionary<string, AzureADSettings>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the AzureADSettings of a certain tenant from the concurrent dictionary
        /// </summary>
        /// <param name="tenantId">tenant to retrieve the settings for</param>
        /// <returns>Returns the AzureAD settings</returns>
        public AzureADSettings Get(string tenantId)
        {
            // A null tenantId makes TryGetValue throw ArgumentNullException rather than return
            // null.
            if (!_settingsPerTenant.TryGetValue(tenantId, out var settings))
            {
                return null;
            }
            return settings;
        }

        /// <summary>
        /// Sets the AzureADSettings of a certain tenant
        /// </summary>
        /// <param name="tenantId">tenant to set the settings for</param>
        /// <param name="settings">AzureAD settings to set</param>
        public void Set(string tenantId, AzureADSettings settings)
        {
            // Indexer assignment overwrites any earlier settings for the tenant, last writer wins;
            // a null tenantId throws.
            _settingsPerTenant[tenantId] = settings;
        }
    }
}
