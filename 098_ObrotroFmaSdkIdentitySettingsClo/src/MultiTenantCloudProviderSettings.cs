using System;
using System.Collections.Specialized;
using System.Configuration;
using Obrotro.Fma.Sdk.Registry;

namespace Obrotro.Fma.Sdk.Identity.Settings.Cloud.MultiTenant
{
    /// <summary>
    /// Settings of the multi-tenant cloud provider, read like those of the other cloud settings
    /// providers: from the registry root that the "identity.settings.cloud.Settings" config section
    /// may override.
    /// </summary>
    internal sealed class MultiTenantCloudProviderSettings : RegistrySettings
    {
        private MultiTenantCloudProviderSettings(string localKey, string policyKey)
            : base(localKey, policyKey, false)
        {
        }

        /// <summary>
        /// The interval of cloud provider data refreshing in minutes: 60 unless set, 1 to 1440.
        /// </summary>
        public static int RefreshIntervalInMins
        {
            get { return Settings.GetInt(nameof(RefreshIntervalInMins), 60, 1, 1440); }
        }

        private static readonly Func<MultiTenantCloudProviderSettings> CreateInstance = () =>
        {
            string localKeyPath = @"Software\Obrotro\Config";
            string policyKeyPath = @"Software\Policies\Obrotro\Config";
            if (ConfigurationManager.GetSection("identity.settings.cloud.Settings") is NameValueCollection section)
            {
                string path = section.Get("RegistryRootPath");
                if (!string.IsNullOrEmpty(path))
                {
                    localKeyPath = path;
                }

                path = section.Get("PolicyRegistryRootPath");
                if (!string.IsNullOrEmpty(path))
                {
                    policyKeyPath = path;
                }
            }

            return new MultiTenantCloudProviderSettings(localKeyPath, policyKeyPath);
        };

        private static readonly MultiTenantCloudProviderSettings Settings = CreateInstance();
    }
}
