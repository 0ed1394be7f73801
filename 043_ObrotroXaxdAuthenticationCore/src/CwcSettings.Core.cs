/*
 * Builds the provider settings object and its list of control-plane entries from one of three
 * sources: a configuration section, a dynamic object, or fixed on-premises values.
 * FromConfiguration returns null unless the section is enabled and lists a provider named "Cwc".
 * When it finds one, GetCwcSettings reads each ControlPlanes child and fills in defaults for
 * missing keys. In every source, DefaultControlPlane is the entry whose Id matches
 * DefaultControlPlaneId ignoring case, and it stays null when nothing matches. At request time,
 * GetControlPlaneSettings picks an entry by header and falls back to the default id.
 */
using Obrotro.Xaxd.Utils.Dynamic;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

namespace Obrotro.Xaxd.Authentication.Core
{
    /// <summary>
    /// Class to wrap Cwc provider configuration
    /// </summary>
    public sealed class CwcSettings
    {
        /// <summary>
        /// Create Cwc settings
        /// </summary>
        private CwcSettings()
        {
            // ControlPlanes has no setter, so the list must exist before any factory adds entries
            // to it.
            ControlPlanes = new List<CwcControlPlaneSettings>();
        }

        /// <summary>
        /// Gets the Cwc name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the provider enabled status from configuration
        /// </summary>
        public bool Enabled { get; internal set; }

        /// <summary>
        /// Gets the default control plane identifier
        /// </summary>
        public string DefaultControlPlaneId { get; private set; }

        /// <summary>
        /// Gets the default control plane
        /// </summary>
        public CwcControlPlaneSettings DefaultControlPlane { get; private set; }

        /// <summary>
        /// Gets the list of control planes
        /// </summary>
        public IList<CwcControlPlaneSettings> ControlPlanes { get; }

        /// <summary>
        /// Create Cwc settings from configuration
        /// </summary>
        /// <param name="settings">Configuration</param>
        /// <returns>Cwc Settings</returns>
        public static CwcSettings FromConfiguration(IConfigurationSection settings)
        {
            if (settings == null)
            {
                // A missing section is an error, while a disabled section or one without a
                // matching provider yields null.
                throw new ArgumentNullException(nameof(settings), Resource.ConfigurationSectionMissing);
            }

            // The section-level Enabled flag defaults to false, so when it is absent no providers
            // are examined at all.
            if (settings.GetValue("Enabled", false))
            {
                foreach (var configuration in settings.GetSection("Providers").GetChildren())
                {
                    var name = configuration.GetValue<string>("Name");
                    // Providers are scanned in order and the first one named "Cwc" in any letter
                    // case wins; any later match is ignored.
                    if (name.Equals("Cwc", StringComparison.OrdinalIgnoreCase))
                    {
                        return GetCwcSettings(configuration, name);
                    }
                }
            }

            // Callers must expect null here, meaning the feature is disabled or no matching
            // provider is configured.
            return null;
        }

        /// <summary>
        /// Create Cwc settings for OnPrem DDC location
        /// </summary>
        /// <param name="instanceId">The DDC identifier</param>
        /// <param name="serviceName">DDC Service Name</param>
        /// <param name="serviceKey">DDC Service Key</param>
        /// <param name="routingTemplateUri">Routing Uri</param>
        /// <returns>cloud connector settings</returns>
        public static CwcSettings ForOnPrem(string instanceId, string serviceName, string serviceKey, string routingTemplateUri)
        {
            var settings = new CwcSettings
            {
                DefaultControlPlaneId = "OnPremDdcControlPlaneId",
                Name = "OnPremObviNexAuthSettings",
                Enabled = true,
            };

            // The on-premises entry uses the same fallback values the other factories apply to
            // missing keys: failure threshold 10, success threshold 2, reset timeout "30s" and
            // request timeout "10s". It also sets all boolean flags to true.
            var controlPlane = new CwcControlPlaneSettings(settings.DefaultControlPlaneId, routingTemplateUri, serviceKey, serviceName, instanceId, "OnPremCustomerId", true, true, 10, 2, "30s", "10s", true, true, true, true, true);
            // The same instance is both the default and the only list entry, so GetControlPlane
            // with DefaultControlPlaneId returns it.
            settings.DefaultControlPlane = controlPlane;
            settings.ControlPlanes.Add(controlPlane);
            return settings;
        }

        /// <summary>
        /// Create Cwc settings from dynamic object
        /// </summary>
        /// <param name="settings">Dynamic Object</param>
        /// <returns>Cwc Settings</returns>
        public static CwcSettings FromDynamic(dynamic settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings), "No setting was specified");
            }

            // With no ControlPlanes member, the result is null rather than settings with an empty
            // list.
            if (settings.ControlPlanes == null)
            {
                return null;
            }

            // Enabled goes through ToString and bool.Parse. A missing value becomes "false",
            // "True" parses to true, and any non-boolean text makes bool.Parse throw
            // FormatException.
            var cwcSettings = new CwcSettings
            {
                DefaultControlPlaneId = settings.DefaultControlPlane?.ToString(),
                Name = settings.Name?.ToString(),
                Enabled = bool.Parse(settings.Enabled?.ToString() ?? "false"),
            };

            foreach (var controlPlane in settings.ControlPlanes)
            {
                // These flags and limits are read from the top-level object, not from the current
                // plane, so every plane built in this loop gets the same values. A boolean
                // defaults to true when its property is absent and otherwise takes the cast value.
                var serviceProfileSkip = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.SkipServiceProfileValidation)) ||
                    (bool)settings.SkipServiceProfileValidation;

                var refreshCache = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.RefreshCacheAsynchronously)) ||
                    (bool)settings.RefreshCacheAsynchronously;

                // Missing thresholds default to 10 failures and 2 successes; a present value is
                // cast to int.
                var circuitBreakerFailureThreshold = DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.CircuitBreakerFailureThreshold)) ?
                    (int)settings.CircuitBreakerFailureThreshold : 10;

                var circuitBreakerSuccessThreshold = DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.CircuitBreakerSuccessThreshold))
                    ? (int)settings.CircuitBreakerSuccessThreshold : 2;

                var circuitBreakerResetTimeout = DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.CircuitBreakerResetTimeout))
                    ? (string)settings.CircuitBreakerResetTimeout : "30s";

                var requestTimeout = DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.RequestTimeout)) ?
                    (string)settings.RequestTimeout : "10s";

                // A top-level UriTemplate overrides every plane's own Uri; otherwise each plane's
                // Uri is used, or null when that Uri is missing.
                var uriTemplate = DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.UriTemplate)) ?
                    (string)settings.UriTemplate : controlPlane.Uri?.ToString();

                var fetchUserClaims = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.FetchUserClaims)) || (bool)settings.FetchUserClaims;

                var fetchUserGroups = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.FetchUserGroups)) || (bool)settings.FetchUserGroups;

                var fetchDirectoryClaims = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.FetchDirectoryClaims)) || (bool)settings.FetchDirectoryClaims;

                var fetchAdminClaims = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.FetchAdminClaims)) || (bool)settings.FetchAdminClaims;

                var allowCustomAdministrators = !DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.AllowCustomAdministrators)) || (bool)settings.AllowCustomAdministrators;

                // The customer id comes from the first non-empty value in this order: top-level
                // CustomerId, top-level TenantId, plane CustomerId, plane TenantId. For example,
                // an empty top-level CustomerId with a top-level TenantId of "t1" yields "t1". If
                // every source is empty the result can be empty or null.
                var customerId = string.Empty;
                string ddcInstanceId = null;
                if (DynamicHelper.HasProperty(settings, "CustomerId"))
                {
                    customerId = (string)settings.CustomerId;
                }

                if (string.IsNullOrEmpty(customerId) && DynamicHelper.HasProperty(settings, "TenantId"))
                {
                    customerId = (string)settings.TenantId;
                }

                if (string.IsNullOrEmpty(customerId)) 
                {
                    // Any exception thrown while reading the plane member is swallowed, leaving
                    // customerId unchanged so the next fallback can run.
                    try { customerId = controlPlane.CustomerId?.ToString(); } catch { }
                }

                if (string.IsNullOrEmpty(customerId))
                {
                    try { customerId = controlPlane.TenantId?.ToString(); } catch { }
                }

                // The instance id follows the same rule: a top-level InstanceId wins, and
                // otherwise the plane's own InstanceId is used, with failures swallowed.
                if (DynamicHelper.HasProperty(settings, nameof(CwcControlPlaneSettings.InstanceId)))
                {
                    ddcInstanceId = (string)settings.InstanceId;
                }

                if (string.IsNullOrEmpty(ddcInstanceId))
                {
                    try { ddcInstanceId = controlPlane.InstanceId?.ToString(); } catch { }
                }

                var controlPlaneSettings = new CwcControlPlaneSettings(
                    controlPlane.Id?.ToString(),
                    uriTemplate,
                    controlPlane.ServiceKey?.ToString(),
                    controlPlane.ServiceName?.ToString(),
                    ddcInstanceId,
                    customerId,
                    serviceProfileSkip,
                    refreshCache,
                    circuitBreakerFailureThreshold,
                    circuitBreakerSuccessThreshold,
                    circuitBreakerResetTimeout,
                    requestTimeout,
                    fetchUserClaims,
                    fetchUserGroups,
                    fetchDirectoryClaims,
                    fetchAdminClaims,
                    allowCustomAdministrators);

                // If several planes share the default id, each match overwrites the previous one,
                // so the last becomes DefaultControlPlane. GetControlPlane still returns the first
                // of them from the list.
                if (controlPlaneSettings.Id.Equals(cwcSettings.DefaultControlPlaneId, StringComparison.OrdinalIgnoreCase))
                {
                    cwcSettings.DefaultControlPlane = controlPlaneSettings;
                }

                cwcSettings.ControlPlanes.Add(controlPlaneSettings);
            }

            return cwcSettings;
        }

        /// <summary>
        /// Gets control plane settings from headers
        /// </summary>
        /// <param name="cwcSettings">Cloud Connector Settings</param>
        /// <param name="headers">Headers</param>
        /// <returns>cloud connector control plane settings</returns>
        public static CwcControlPlaneSettings GetControlPlaneSettings(CwcSettings cwcSettings, HttpHeaders headers)
        {
            if (cwcSettings == null)
            {
                throw new ArgumentNullException(nameof(cwcSettings), Resource.CwcSettingsMissing);
            }

            // A request header can select a plane; only its first value is used. Without headers
            // or without that header, the configured default id is used.
            var controlPlaneId = headers != null && headers.Contains("X-XD-ControlPlaneId")
                ? headers.GetValues("X-XD-ControlPlaneId").FirstOrDefault()
                : cwcSettings.DefaultControlPlaneId;

            // An id that matches no plane falls back to the default plane. The result is null only
            // when the default id also matches nothing.
            return cwcSettings.GetControlPlane(controlPlaneId) ?? cwcSettings.GetControlPlane(cwcSettings.DefaultControlPlaneId);
        }

        /// <summary>
        /// Gets control plane settings
        /// </summary>
        /// <param name="controlPlaneId">Id</param>
        /// <returns>cloud connector settings</returns>
        public CwcControlPlaneSettings GetControlPlane(string controlPlaneId)
        {
            // ControlPlanes is set in the constructor and never replaced, so this null check only
            // guards against null.
            var controlPlanes = this.ControlPlanes;
            if (controlPlanes == null) 
            {
                return null;
            }

            // Matching ignores case and returns the first hit in insertion order. A null id
            // matches nothing, because string.Equals with a null argument returns false, so the
            // method returns null.
            return controlPlanes.FirstOrDefault(controlPlane => controlPlane.Id.Equals(controlPlaneId, StringComparison.OrdinalIgnoreCase));
        }

        #region private methods

        /// <summary>
        /// Gets product settings from configuration 
        /// </summary>
        /// <param name="prov">Configuration</param>
        /// <param name="name">Name</param>
        /// <returns>Cwc Settings</returns>
        private static CwcSettings GetCwcSettings(IConfiguration prov, string name)
        {
            // This Enabled is read from the provider entry itself, separately from the
            // section-level flag that FromConfiguration already checked.
            var cwcSettings = new CwcSettings
            {
                Name = name,
                DefaultControlPlaneId = prov.GetValue<string>("DefaultControlPlaneId"),
                Enabled = prov.GetValue("Enabled", false),
            };

            foreach (var controlPlane in prov.GetSection("ControlPlanes").GetChildren())
            {
                var id = controlPlane.GetValue<string>("Id");
                var uriTemplate = controlPlane.GetValue<string>("UriTemplate");
                var serviceKey = controlPlane.GetValue<string>("ServiceKey");
                var serviceName = controlPlane.GetValue<string>("ServiceName");
                // A missing InstanceId stays null, unlike the customer id, which defaults to an
                // empty string.
                var instanceId = controlPlane.GetValue<string>("InstanceId", null);
                // Here TenantId takes precedence over CustomerId, the reverse of the top-level
                // order in FromDynamic. If both are missing or empty, the value is an empty
                // string.
                var customerId = controlPlane.GetValue<string>("TenantId", string.Empty);
                if (string.IsNullOrEmpty(customerId))
                {
                    customerId = controlPlane.GetValue<string>("CustomerId", string.Empty);
                }
                // Each missing key falls back to the same defaults as the other factories:
                // booleans true, thresholds 10 and 2, timeouts "30s" and "10s". Here, though, the
                // values are read per plane.
                var serviceProfileSkip = controlPlane.GetValue("SkipServiceProfileValidation", true);
                var circuitBreakerFailureThreshold = controlPlane.GetValue("CircuitBreakerFailureThreshold", 10);
                var circuitBreakerSuccessThreshold = controlPlane.GetValue("CircuitBreakerSuccessThreshold", 2);
                var circuitBreakerResetTimeout = controlPlane.GetValue("CircuitBreakerResetTimeout", "30s");
                var refreshCache = controlPlane.GetValue("RefreshCacheAsynchronously", true);
                var fetchUserClaims = controlPlane.GetValue("FetchUserClaims", true);
                var fetchUserGroups = controlPlane.GetValue("FetchUserGroups", true);
                var fetchDirectoryClaims = controlPlane.GetValue("FetchDirectoryClaims", true);
                var fetchAdminClaims = controlPlane.GetValue("FetchAdminClaims", true);
                var allowCustomAdministrators = controlPlane.GetValue("AllowCustomAdministrators", true);
                var requestTimeout = controlPlane.GetValue("RequestTimeout", "10s");

                var controlPlaneSettings = new CwcControlPlaneSettings(
                    id, 
                    uriTemplate, 
                    serviceKey, 
                    serviceName, 
                    instanceId,
                    customerId, 
                    serviceProfileSkip, 
                    refreshCache, 
                    circuitBreakerFailureThreshold, 
                    circuitBreakerSuccessThreshold, 
                    circuitBreakerResetTimeout, 
                    requestTimeout, 
                    fetchUserClaims, 
                    fetchUserGroups, 
                    fetchDirectoryClaims, 
                    fetchAdminClaims, 
                    allowCustomAdministrators);
                // The entry is added before the default check, so it is in the list whether or not
                // it becomes the default.
                cwcSettings.ControlPlanes.Add(controlPlaneSettings);
                // A later entry with the same id as an earlier one replaces it as
                // DefaultControlPlane.
                if (id.Equals(cwcSettings.DefaultControlPlaneId, StringComparison.OrdinalIgnoreCase))
                {
                    cwcSettings.DefaultControlPlane = controlPlaneSettings;
                }
            }

            return cwcSettings;
        }
        #endregion
    }
}
