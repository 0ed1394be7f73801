using Obrotro.CloudServices.Directory.Api.Client.Models;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Directory context information
    /// </summary>
    public sealed class DirectoryContextAd : IDirectoryContext
    {
        /// <summary>
        /// Identity provider
        /// </summary>
        public IdentityProvider IdentityProvider { get; set; }

        /// <summary>
        /// Obrotro Forest name. Overrides default forest configuration in SSLB
        /// </summary>
        public string Forest { get; set; }

        /// <summary>
        /// Obrotro Domain name. Overrides default domain configuration in SSLB
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Get sample directory context.
        /// </summary>
        internal static DirectoryContextAd Sample =>
            new DirectoryContextAd
            {
                IdentityProvider = IdentityProvider.AD,
                Forest = "adforest.com",
                Domain = "addomain.com"
            };
    }
}
