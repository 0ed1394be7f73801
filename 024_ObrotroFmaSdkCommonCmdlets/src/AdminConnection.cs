using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    internal static class AdminConnection
    {
        private const string DefaultHost = "localhost";
        public const string HklmSdkProxyRegistryPath = @"SOFTWARE\Obrotro\SDKProxy\Snapin\v1";
        public const string HklmConfigRegistryPath = @"SOFTWARE\Obrotro\Config";

        public const int DefaultProxyPort = 80;
        private const SdkBinding DefaultProxyBinding = SdkBinding.NfSoapHttpAnonymousPolicy;

        /// <summary>
        /// Static lock to handle multi-use protection case.
        /// </summary>
        public static readonly object StaticLock = new object();

        // Persist the persona info for better per-running-powershell experience across powershell scripting
        public static string LastBearerTokenUsed = null;
        /// <summary>
        /// Starts at the local host, so a session that never names a server talks to the proxy on
        /// this machine; later commands overwrite it with the server last used.
        /// </summary>
        public static string LastServerUsed = DefaultHost;
        /// <summary>
        /// Unset until a command supplies a site, so it is null at first.
        /// </summary>
        public static string LastVirtualSiteIdUsed;
        /// <summary>
        /// Starts at port 80, matching the proxy binding default.
        /// </summary>
        public static int LastPortUsed = DefaultProxyPort;
        public static SdkBinding LastBindingUsed = DefaultProxyBinding;
    }
}
