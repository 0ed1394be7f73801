using Obrotro.CloudServices.Directory.Api.Client.Models;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Directory context information
    /// </summary>
    public sealed class DirectoryContextOkta : IDirectoryContext
    {
        /// <summary>
        /// Identity provider
        /// </summary>
        public IdentityProvider IdentityProvider { get; set; }

        /// <summary>
        /// Obrotro client domain, that is, the okta instance domain.
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Get sample directory okta context.
        /// </summary>
        internal static DirectoryContextOkta Sample =>
            new DirectoryContextOkta
            {
                IdentityProvider = IdentityProvider.Okta,
                Domain = "https://customer.okta.com"
            };
    }
}
