using System.Security.Cryptography;
using CloudStandIn.Tests;
using Obrotro.RalveVan.Cloud.DataStore.Client;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace DataStore.Tests
{
    /// <summary>The cloud stand-in on a free loopback port, with one service's RSA key registered with its trust routes.</summary>
    public sealed class StandIn : CloudStandInHost
    {
        public const string ServiceName = "dstest";
        public const string ControlPlane = "cp1";
        public const string Customer = "acme";

        /// <summary>
        /// Property initializers run before this body, so ServiceKey already holds the generated
        /// key when it is registered.
        /// </summary>
        public StandIn() => RegisterServiceKey(ServiceName, ServiceKey);

        public string ServiceKey { get; } = RSA.Create(2048).ExportRSAPrivateKeyPem();

        public ObviNexAuthenticationProfile Profile(string key = null) => new ObviNexAuthenticationProfile
        {
            ServiceName = ServiceName, InstanceId = "i-1", CustomerId = Customer, ServiceKey = key ?? ServiceKey, InMemoryOnly = true,
        };

        public DataStoreClient Client(string key = null) => new DataStoreClient(BaseUri, ControlPlane, Profile(key));
    }

    [CollectionDefinition("stand-in")]
    public sealed class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
