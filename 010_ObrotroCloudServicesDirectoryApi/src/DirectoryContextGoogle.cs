using Obrotro.CloudServices.Directory.Api.Client.Models;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Directory context information
    /// </summary>
    public sealed class DirectoryContextGoogle : IDirectoryContext
    {
        /// <summary>
        /// Identity provider
        /// </summary>
        public IdentityProvider IdentityProvider { get; set; } =
            IdentityProvider.Google;

        /// <summary>
        /// Get sample directory context.
        /// </summary>
        internal static DirectoryContextGoogle Sample =>
            new DirectoryContextGoogle();
    }
}
