/*
 * Provides test doubles for the configuration client. The factory ignores the base URI and returns
 * a new mock edge-servers client on each call, and that client's reset completes at once with true
 * without calling the base implementation.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;

namespace Obrotro.Configuration.Rest.Client.Mocks
{
    public class MockConfigurationClientFactory : IConfigurationClientFactory
    {
        public IEdgeServersClient GetEdgeServersClient(System.Uri baseUri)
        {
            return new MockEdgeServersClient();
        }
    }
    
    public class MockEdgeServersClient : EdgeServersClientDefault
    {
        /// <summary>
        /// Passes a newly built, default configuration to the base; nothing on it is set here.
        /// </summary>
        public MockEdgeServersClient() : base(new ConfigurationClientConfiguration())
        { }

        public override Task<bool> ResetEdgeServersAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(true);
        }
    }
}
