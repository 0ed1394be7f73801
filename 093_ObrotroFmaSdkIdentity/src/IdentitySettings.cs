/*
 * Works out which identity provider, authentication provider and settings provider plugins the SDK
 * uses, and caches one result for the whole process. Get first reads the IDENTITY_SETTINGS
 * environment variable and passes its comma-separated key=value text to Parse. When the variable
 * is absent, it falls back to ParseFromAppConfig, which reads three appSettings keys. Both paths
 * start from defaults that depend on FmaEnv.IsCloud, and the authentication provider follows the
 * identity provider unless it is set on its own. The Instance setter replaces the cached value
 * that later Get calls return.
 */
using System;
using System.Configuration;
using System.Linq;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Identity
{
    /// <summary>
    /// Key names in the environment variable are compared case-insensitively, and the appSettings
    /// names are looked up through ConfigurationManager.AppSettings.
    /// </summary>
    internal static class IdentitySettingsConstants
    {
        // Environment variable to override IdentityProvider settings
        internal const string IdentitySettingsEnv = "IDENTITY_SETTINGS";

        // Fields for IdentitySettingsEnv
        internal const string IdentityProviderField = "identity";
        internal const string IdentityAuthenticationProviderField = "authentication";
        internal const string IdentitySettingsProviderField = "settings";

        // AppSetting names for configuring Identity Providers in the application configuration settings.
        internal const string IdentityProvider = "IdentityProvider";
        internal const string IdentityAuthenticationProvider = "IdentityAuthenticationProvider";
        internal const string IdentitySettingsProvider = "IdentitySettingsProvider";
    }

    public enum IdentityProviderPlugin
    {
        ActiveDirectory,
        CWS
	}

    public enum IdentitySettingsProviderPlugin
    {
        AppConfig,
        Cloud,
        MultiTenantCloud,
        Registry,
        VirtualSiteCloud
    }

    /// <summary>
    /// Holds three plugin choices that cannot change after construction and exposes them as enum
    /// names.
    /// </summary>
    public sealed class IdentitySettings
    {
        /// <summary>
        /// Stays null until the first Get or a set through Instance; assigning null makes the next
        /// Get resolve the settings again.
        /// </summary>
        private static IdentitySettings _instance = null;

        public static IdentitySettings Get()
        {
            if (_instance == null)
            {
                // A variable that exists but is empty is not null, so it still goes to Parse,
                // which then throws ArgumentNullException instead of falling back to app config.
                var setting = Environment.GetEnvironmentVariable(IdentitySettingsConstants.IdentitySettingsEnv);
                _instance = setting != null ? Parse(setting) : ParseFromAppConfig();
            }
            return _instance;
        }

        public static IdentitySettings Instance
        {
            get
            {
                return Get();
            }
            set
            {
                _instance = value;
            }
        }

        public static IdentityProviderPlugin DefaultIdentityProviderPlugin
        {
            get
            {
                // Read fresh on every call, so the default reflects FmaEnv.IsCloud at the moment
                // of parsing: cloud gives CWS, otherwise ActiveDirectory.
                return FmaEnv.IsCloud ? IdentityProviderPlugin.CWS : IdentityProviderPlugin.ActiveDirectory;
            }
        }

        public static IdentitySettingsProviderPlugin DefaultIdentitySettingsProviderPlugin
        {
            get
            {
                return FmaEnv.IsCloud ? IdentitySettingsProviderPlugin.Cloud : IdentitySettingsProviderPlugin.Registry;
            }
        }

        /// <summary>
        /// Build IdentitySettings based on configuration. 
        /// </summary>
        public static IdentitySettings ParseFromAppConfig()
        {
            // User DefaultIdentityProviderPlugin if setting not set.
            IdentityProviderPlugin identityProviderPlugin = DefaultIdentityProviderPlugin;
            string selectedIdentityProvider = ConfigurationManager.AppSettings[IdentitySettingsConstants.IdentityProvider];
            if (!String.IsNullOrEmpty(selectedIdentityProvider))
            {
                // Enum.Parse with ignoreCase true accepts "cws" as CWS; a name that matches no
                // member throws ArgumentException rather than falling back to the default.
                identityProviderPlugin = (IdentityProviderPlugin)Enum.Parse(typeof(IdentityProviderPlugin), selectedIdentityProvider, true); 
            }

            // Default IdentityAuthenticationProvider to the same as selectedIdentityProvider
            IdentityProviderPlugin identityAuthenticationPlugin = identityProviderPlugin;
            // Defaults to the already resolved identity provider, so setting only
            // IdentityProvider=CWS also makes authentication CWS.
            string selectedIdentityAuthentication = ConfigurationManager.AppSettings[IdentitySettingsConstants.IdentityAuthenticationProvider];
            if (!String.IsNullOrEmpty(selectedIdentityAuthentication))
            {
                identityAuthenticationPlugin = (IdentityProviderPlugin)Enum.Parse(typeof(IdentityProviderPlugin), selectedIdentityAuthentication, true);
            }

            // The settings provider does not depend on the identity choice; with no key it is
            // Cloud in cloud environments and Registry otherwise.
            IdentitySettingsProviderPlugin identitySettingsProviderPlugin = DefaultIdentitySettingsProviderPlugin;
            string selectedIdentitySettings = ConfigurationManager.AppSettings[IdentitySettingsConstants.IdentitySettingsProvider];
            if (!String.IsNullOrEmpty(selectedIdentitySettings))
            {
                identitySettingsProviderPlugin = (IdentitySettingsProviderPlugin)Enum.Parse(typeof(IdentitySettingsProviderPlugin), selectedIdentitySettings, true);
            }
            return new IdentitySettings(identityProviderPlugin, identityAuthenticationPlugin, identitySettingsProviderPlugin);
        }

        /// <summary>
        /// Parse Identity Settings from a string such that
        /// identity=ActiveDirectory,authentication=ActiveDirectory,settings=AppConfig or
        /// identity=CWS,authentication=CWS,settings=Cloud
        /// </summary>
        /// <param name="str">String describing the Identity Settings.</param>
        public static IdentitySettings Parse(string str)
        {
            // Null and empty input both throw ArgumentNullException; Get only calls this when the
            // variable exists.
            if (String.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException("str");
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("IdentitySettings.Parse: {0}", str);

            // Split on ','
            var items = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Keys left out of the string keep these environment-dependent defaults.
            IdentityProviderPlugin identityProvider = DefaultIdentityProviderPlugin;
            // Kept as raw text and resolved after the loop, so key order does not matter:
            // "authentication" follows the final identity value, for example
            // "settings=Cloud,identity=CWS" yields CWS for authentication.
            String identityAuthenticationProvider = null;
            IdentitySettingsProviderPlugin identitySettingsProvider = DefaultIdentitySettingsProviderPlugin;
            foreach (var keyValueEntry in items)
            {
                // Entries must have exactly two non-empty parts: "identity=" gives one field and
                // "a=b=c" gives three, and both throw. Keys are not trimmed, so " identity=CWS"
                // does not match any field and is only logged.
                var fields = keyValueEntry.Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length != 2)
                {
                    throw new ArgumentException("Invalid IdentitySettings string");
                }

                // A repeated key overwrites the earlier value, so the last occurrence wins.
                if (fields[0].Equals(IdentitySettingsConstants.IdentityProviderField, StringComparison.OrdinalIgnoreCase))
                {
                    identityProvider = (IdentityProviderPlugin)Enum.Parse(typeof(IdentityProviderPlugin), fields[1], true);
                }
                else if (fields[0].Equals(IdentitySettingsConstants.IdentityAuthenticationProviderField, StringComparison.OrdinalIgnoreCase))
                {
                    identityAuthenticationProvider = fields[1];
                }
                else if (fields[0].Equals(IdentitySettingsConstants.IdentitySettingsProviderField, StringComparison.OrdinalIgnoreCase))
                {
                    identitySettingsProvider = (IdentitySettingsProviderPlugin)Enum.Parse(typeof(IdentitySettingsProviderPlugin), fields[1], true);
                }
                else
                {
                    // Unknown keys are traced as errors but otherwise ignored, and parsing
                    // continues.
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("IdentitySettings.Parse: unrecognized field:{0}", fields[0]);
                }
            }

            IdentityProviderPlugin identityAuthenticationProviderPlugin = identityProvider;
            // An authentication value is only parsed here, so an invalid one throws only after the
            // whole string has been scanned.
            if (!String.IsNullOrEmpty(identityAuthenticationProvider))
            {
                identityAuthenticationProviderPlugin = (IdentityProviderPlugin)Enum.Parse(typeof(IdentityProviderPlugin), identityAuthenticationProvider, true);
            }

            return new IdentitySettings(identityProvider, identityAuthenticationProviderPlugin, identitySettingsProvider);
        }


        /// <summary>
        /// Each string is parsed case-insensitively; a null argument or an unknown name makes
        /// Enum.Parse throw, and no instance is created.
        /// </summary>
        public IdentitySettings(string identityProvider, string identityAuthenticationProvider, string identitySettingsProvider)
        {
            this.identityProvider = (IdentityProviderPlugin)Enum.Parse(typeof(IdentityProviderPlugin), identityProvider, true); ;
            this.identityAuthenticationProvider = (IdentityProviderPlugin)Enum.Parse(typeof(IdentityProviderPlugin), identityAuthenticationProvider, true);
            this.identitySettingsProvider = (IdentitySettingsProviderPlugin)Enum.Parse(typeof(IdentitySettingsProviderPlugin), identitySettingsProvider, true);
        }
        public IdentitySettings(IdentityProviderPlugin identityProvider, IdentityProviderPlugin identityAuthenticationProvider, IdentitySettingsProviderPlugin identitySettingsProvider)
        {
            this.identityProvider = identityProvider;
            this.identityAuthenticationProvider = identityAuthenticationProvider;
            this.identitySettingsProvider = identitySettingsProvider;
        }

        // Configured identity providers
        private readonly IdentityProviderPlugin identityProvider = IdentityProviderPlugin.ActiveDirectory;
        /// <summary>
        /// Both constructors assign all three fields, so these initial values never survive
        /// construction.
        /// </summary>
        private readonly IdentityProviderPlugin identityAuthenticationProvider = IdentityProviderPlugin.ActiveDirectory;
        private readonly IdentitySettingsProviderPlugin identitySettingsProvider = IdentitySettingsProviderPlugin.AppConfig;

        /// <summary>
        /// Returns the canonical enum name, for example "CWS" even when the input was "cws".
        /// </summary>
        public string IdentityProvider
        {
            get
            {
                return identityProvider.ToString();
            }
        }

        /// <summary>
        /// Equals IdentityProvider unless authentication was set separately in the environment
        /// string or app config.
        /// </summary>
        public string IdentityAuthenticationProvider
        {
            get
            {
                return identityAuthenticationProvider.ToString();
            }
        }

        /// <summary>
        /// The value is one of the five IdentitySettingsProviderPlugin names, such as "Registry" or
        /// "Cloud".
        /// </summary>
        public string IdentitySettingsProvider
        {
            get
            {
                return identitySettingsProvider.ToString();
            }
        }
    }
}
