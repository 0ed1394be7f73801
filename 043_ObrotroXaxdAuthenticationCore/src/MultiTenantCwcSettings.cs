using System;
using System.Collections.Concurrent;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// Holds cached Cwc settings per tenantId, which is the key.
    /// </summary>
    public sealed class MultiTenantCwcSettings
    {
        /// <summary>
        /// Keys compare without case, so tenant ids differing only in case map to the same
        /// settings.
        /// </summary>
        private readonly ConcurrentDictionary<string, CwcSettings> _cwsSettingsPerTenant
            = new ConcurrentDictionary<string, CwcSettings>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the CWC settings of a certain tenant
        /// </summary>
        /// <param name="tenantId">tenant to retrieve the settings for</param>
        /// <returns>Returns the CWC settings</returns>
        public CwcSettings Get(string tenantId)
        {
            // Returns null for an unknown tenant; a null tenantId throws ArgumentNullException.
            if (!_cwsSettingsPerTenant.TryGetValue(tenantId, out var settings))
            {
                return null;
            }
            return settings;
        }

        /// <summary>
        /// Sets the CWC settings of a certain tenant
        /// </summary>
        /// <param name="tenantId">tenant to set the settings for</param>
        /// <param name="settings">CWC settings to set</param>
        public void Set(string tenantId, CwcSettings settings)
        {
            // Replaces existing settings for the tenant; concurrent callers may race, and the
            // later write is kept.
            _cwsSettingsPerTenant[tenantId] = settings;
        }
    }
}
