using System.Net.Http;
using CloudStandIn.Tests;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>The CloudStandIn, started once for the test run on a free loopback port.</summary>
    public sealed class StandIn : CloudStandInHost
    {
        /// <summary>Stores a document the way a service's own data would be there.</summary>
        public void Seed(string path, string json) => Send(HttpMethod.Post, path, json);
    }

    [CollectionDefinition("StandIn")]
    public sealed class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
