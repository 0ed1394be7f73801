using Obrotro.CloudServices.Directory.Api.Client.Models;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Directory context information taken from cookie.
    /// </summary>
    internal sealed class DirectoryContext : IDirectoryContext
    {
        /// <summary>
        /// Identity provider
        /// </summary>
        public IdentityProvider IdentityProvider { get; set; }
    }
}
