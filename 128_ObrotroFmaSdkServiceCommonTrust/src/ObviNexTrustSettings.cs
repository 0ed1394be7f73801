using System.Security.Principal;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>
    /// The cloud trust credentials a service or the snap-ins use to call other cloud services: a
    /// service-key profile (service name, key, instance and customer).
    /// </summary>
    public sealed class ObviNexTrustSettings
    {
        public ObviNexTrustSettings(ObviNexAuthenticationProfile profile, SecurityIdentifier serviceSid = null)
        {
            this.Profile = profile ?? throw new System.ArgumentNullException(nameof(profile));
            this.ServiceSid = serviceSid;
        }

        /// <summary>The service-key profile the settings were read into.</summary>
        public ObviNexAuthenticationProfile Profile { get; }

        /// <summary>The SID the service was given for the trust, when one was given; else null.</summary>
        public SecurityIdentifier ServiceSid { get; }

        public string ServiceKey => this.Profile.ServiceKey;

        public string ServiceName => this.Profile.ServiceName;

        public string InstanceId => this.Profile.InstanceId;

        public string CustomerId => this.Profile.CustomerId;

        /// <summary>
        /// Reads the trust settings: for a virtual site, that site's registry profile
        /// (HKLM\SOFTWARE\Obrotro\Config\MultipleVirtualSites\&lt;id&gt;, Windows only); otherwise, or when
        /// the site has none, the OBVINEX_TRUST_SETTINGS environment variable
        /// ("svcname=..,svckey=..,instance=..,customer=..") and then HKLM\SOFTWARE\Obrotro\Config.
        /// Null when none of them holds a profile.
        /// </summary>
        public static ObviNexTrustSettings Get(string virtualSiteId = null)
        {
            ObviNexAuthenticationProfile profile = null;
            if (!string.IsNullOrEmpty(virtualSiteId))
            {
                profile = ProfileExtensionMethods.GetObviNexProfileForVS(virtualSiteId);
            }

            profile ??= ProfileExtensionMethods.GetObviNexProfile();
            return profile == null ? null : new ObviNexTrustSettings(profile);
        }
    }
}
