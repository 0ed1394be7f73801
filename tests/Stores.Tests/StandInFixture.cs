/*
 * An xUnit fixture that hosts CloudStandInHost with one service key registered at construction;
 * Signer builds an in-memory request signer for that service.
 */
using CloudStandIn.Tests;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Signer.Client;

namespace Stores.Tests
{
    /// <summary>Runs the cloud stand-in on a free loopback port, with one registered service key.</summary>
    public sealed class StandInFixture : CloudStandInHost
    {
        public const string ServiceName = "storestest";
        public const string ServiceKey = "c2VydmljZS1rZXk=";

        public StandInFixture() => RegisterServiceKey(ServiceName, ServiceKey);

        /// <summary>
        /// Passing another key lets a test sign with a key the host never registered.
        /// </summary>
        public ObviNexRequestSigner Signer(string key = ServiceKey) => new ObviNexRequestSigner(new ObviNexAuthenticationProfile
        {
            ServiceName = ServiceName, InstanceId = "i-1", ServiceKey = key, ProfileType = ObviNexProfileType.CloudServiceKey, InMemoryOnly = true
        });
    }
}
