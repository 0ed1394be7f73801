/*
 * Configuration subtype that AclStoreClientBase checks for. It defaults the backend to Http and
 * the client name to "AclStore". Its PerpetualStoreCacheSettings, when set, become the cache's
 * settings, and the client overwrites their Client with itself.
 */
using System.Collections.Concurrent;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Rest.Client.Core;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    /// <summary>
    /// Configuration for the AclStore API client.
    /// </summary>
    public sealed class AclStoreClientConfiguration : ClientConfiguration
    {
        #region Constructors
        public AclStoreClientConfiguration()
        {
            BackendType = AclStoreClientBackendType.Http;

            ClientName = "AclStore";
        }

        public string ProviderPath {get; set;}

        public AclStoreClientBackendType BackendType {get; set;}

        public PerpetualStoreCacheSettings<Acl, AclStoreClientException> PerpetualStoreCacheSettings {get; set;}
        #endregion
    }
}
