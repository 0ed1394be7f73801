using CloudStandIn.Tests;

namespace CwsIdentity.Tests
{
    /// <summary>The CloudStandIn on a free loopback port, and the HTTP calls that put a service's own data there.</summary>
    public sealed class StandIn : CloudStandInHost
    {
        public string Get(string path) => Http.GetStringAsync(BaseUri + path).GetAwaiter().GetResult();
    }
}
