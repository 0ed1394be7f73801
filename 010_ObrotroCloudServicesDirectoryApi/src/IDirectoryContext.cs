using Obrotro.CloudServices.Directory.Api.Client.Models;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Directory context information
    /// </summary>
    [JsonConverter(typeof(DirectoryContextConverter))]
    public interface IDirectoryContext
    {
        /// <summary>
        /// Identity provider
        /// </summary>
        IdentityProvider IdentityProvider { get; set; }
    }
}
