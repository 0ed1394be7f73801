using System;
using System.Collections.Specialized;
using System.Configuration;
using Obrotro.Fma.Sdk.Registry;

namespace Obrotro.Fma.Sdk.Identity.Settings.Cloud.VirtualSite
{
    /// <summary>
    /// Describes the settings for the virtual site cloud provider.
    /// </summary>
    sealed class VirtualSiteCloudProviderSettings : RegistrySettings
    {
        #region Constructors

        /// <summary>
        /// Only CreateInstance constructs this, so every static member shares one instance.
        /// </summary>
        VirtualSiteCloudProviderSettings(String localKey, String policyKey)
            : base(localKey, policyKey, false)
        {
            // Private by design.
        }

        #endregion


        #region Public Static Properties

        /// <summary>
        /// Gets the registry provider.
        /// </summary>
        static public IRegistryAccess Registry
        {
            get
            {
                return Settings.GetRegistry();
            }
        }

        /// <summary>
        /// Gets the interval of cloud provider data refreshing in minutes.
        /// </summary>
        static public Int32 RefreshIntervalInMins
        {
            get 
            {
                // The upper bound of 1440 is 24 hours expressed in minutes (24 × 60).
                return Settings.GetInt(nameof(RefreshIntervalInMins), 60, 1, 1440); // 1 min - 24 hr
            }
        }

        #endregion


        #region Private Instance Methods

        private IRegistryAccess GetRegistry()
        {
            // Lets the static Registry property reach the base class's registry access through the
            // single instance.
            return base.Registry;
        }

        #endregion


        #region Private Static Fields/Methods

        /// <summary>
        /// Static fields initialize in textual order, so this delegate must stay declared above
        /// Settings; moved below it, CreateInstance would still be null when Settings is built, and
        /// type initialization would fail.
        /// </summary>
        private static readonly Func<VirtualSiteCloudProviderSettings> CreateInstance = 
            () =>
            {
                // Pick up defaults if external settings not found.
                String localKeyPath = @"Software\Obrotro\Config";
                String policyKeyPath = @"Software\Policies\Obrotro\Config";

                NameValueCollection settings =
                    ConfigurationManager.GetSection(@"identity.settings.cloud.Settings") as NameValueCollection;

                // A missing section, or one not read as a NameValueCollection, yields null here
                // and both built-in registry paths are kept.
                if (settings != null)
                {
                    String path = settings.Get("RegistryRootPath");
                    // An empty or absent value does not override the default, so a blank entry
                    // cannot clear the root path.
                    if (!String.IsNullOrEmpty(path))
                    {
                        localKeyPath = path;
                    }

                    path = settings.Get("PolicyRegistryRootPath");
                    if (!String.IsNullOrEmpty(path))
                    {
                        policyKeyPath = path;
                    }
                }

                return new VirtualSiteCloudProviderSettings(localKeyPath, policyKeyPath);
            };

        /// <summary>
        /// Gets the single instance of the settings for the virtual site cloud provider that provides access to settings 
        /// via the registry access mechanism.
        /// </summary>
        private static readonly VirtualSiteCloudProviderSettings Settings = CreateInstance();

        #endregion
    }
}
