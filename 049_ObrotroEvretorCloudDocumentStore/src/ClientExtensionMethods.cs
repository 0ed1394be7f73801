using Microsoft.Extensions.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Rest.Client.Core;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public static class ClientExtensionMethods
    {
        /// <summary>A client for the store at the URL whose requests are signed for the profile.</summary>
        public static Client GetDocumentStoreClient(this System.Uri url, IAuthenticationProfile authProfile, bool useAnonymousAccess, ILogger logger = null)
            => new Client(url.GetClientConfiguration<DocumentStoreClientConfiguration>(authProfile, useAnonymousAccess, null, logger));
    }
}
