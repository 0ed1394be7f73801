/*
 * Carries the tenant that DirectoryClient copies into its request. The client always sets the
 * provider to AzureAD for this type, whatever IdentityProvider holds.
 */
using Obrotro.CloudServices.Directory.Api.Client.Models;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    public sealed class DirectoryContextAzureAd : IDirectoryContext
    {
        public IdentityProvider IdentityProvider { get; set; }

        /// <summary>
        /// Sent as the request's TenantId, which the request model allows to be null.
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Get sample Azure directory context.
        /// </summary>
        internal static DirectoryContextAzureAd Sample =>
           new DirectoryContextAzureAd
           {
               IdentityProvider = IdentityProvider.AzureAD,
               TenantId = "00000000000000000000000000000000"
           };
    }
}
