/*
 * Wraps the environment test endpoints as pairs of methods. Each async method builds a relative
 * path, picks the HTTP verb and body, and hands them to CallAsync with the site header value,
 * transaction id, token and any named query pairs; CallAsync sends the request and reads the typed
 * reply. Each synchronous twin blocks on its async partner. Caller-supplied string ids pass
 * through Segment before joining the path, while Guid ids are joined through their default string
 * form. The Guid that RunAsyncTestAsync returns is the id that the Async status and results reads
 * take in their path.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>
    /// The environment tests client the factories hand out: each call goes to EnvTests[/...] under the
    /// API base; runs started with RunAsyncTest are read back under EnvTests/Async/{id}.
    /// </summary>
    public class EnvTestsRunnerClient : ConfigurationClientBase, IEnvTestsRunnerClient
    {
        /// <summary>
        /// Both arguments go straight to ConfigurationClientBase, and this class adds no setup or
        /// state of its own.
        /// </summary>
        public EnvTestsRunnerClient(ConfigurationClientConfiguration configuration, IHttpClientFactory factory) : base(configuration, factory)
        {
        }

        /// <summary>
        /// This variant passes no factory, so how the HTTP client is obtained is left to
        /// ConfigurationClientBase.
        /// </summary>
        public EnvTestsRunnerClient(ConfigurationClientConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Blocks the calling thread until the async call ends. GetResult rethrows the task's
        /// exception as it is, not wrapped in an AggregateException. No token can be passed, so the
        /// call runs with the default token.
        /// </summary>
        public virtual ICollection<EnvTestDefinition> GetPublishedTests(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetPublishedTestsAsync(x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends GET to EnvTests with a null body and no query pairs.
        /// </summary>
        public virtual Task<ICollection<EnvTestDefinition>> GetPublishedTestsAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EnvTestDefinition>>(HttpMethod.Get, "EnvTests", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual ICollection<EnvTestObjectRelatedTestDefinition> GetRelatedPublishedTests(EnvTestPlatformObjectId objectId, string scope, string scopeContext, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetRelatedPublishedTestsAsync(objectId, scope, scopeContext, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends POST to EnvTests/$related with the object id as the body. scope and scopeContext
        /// travel as query pairs under exactly those names, not in the path.
        /// </summary>
        public virtual Task<ICollection<EnvTestObjectRelatedTestDefinition>> GetRelatedPublishedTestsAsync(EnvTestPlatformObjectId objectId, string scope, string scopeContext, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EnvTestObjectRelatedTestDefinition>>(HttpMethod.Post, "EnvTests/$related", objectId, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("scope", scope), ("scopeContext", scopeContext));

        public virtual ICollection<EnvTestComponentResult> RunTest(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => RunTestAsync(context, testId, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// For testId "abc" the path is "EnvTests/" + Segment("abc") + "/$run", with the context as
        /// the body. The component results come back in this same call.
        /// </summary>
        public virtual Task<ICollection<EnvTestComponentResult>> RunTestAsync(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EnvTestComponentResult>>(HttpMethod.Post, "EnvTests/" + Segment(testId) + "/$run", context, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual System.Guid RunAsyncTest(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => RunAsyncTestAsync(context, testId, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Uses the same path shape ending in /$runAsync, but the reply is read as a bare Guid that
        /// keys the later Async reads.
        /// </summary>
        public virtual Task<System.Guid> RunAsyncTestAsync(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<System.Guid>(HttpMethod.Post, "EnvTests/" + Segment(testId) + "/$runAsync", context, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual Response GetAsyncTestStatus(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetAsyncTestStatusAsync(asyncTestId, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Sends GET to EnvTests/Async/{asyncTestId}/Status. The Guid is appended directly rather
        /// than through Segment, and the reply is read as the general Response type.
        /// </summary>
        public virtual Task<Response> GetAsyncTestStatusAsync(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<Response>(HttpMethod.Get, "EnvTests/Async/" + asyncTestId + "/Status", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        public virtual ICollection<EnvTestComponentResult> TryGetAsyncTestResults(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => TryGetAsyncTestResultsAsync(asyncTestId, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Uses the same Guid path as the status read, ending in /Results, and reads the reply as
        /// component results.
        /// </summary>
        public virtual Task<ICollection<EnvTestComponentResult>> TryGetAsyncTestResultsAsync(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<ICollection<EnvTestComponentResult>>(HttpMethod.Get, "EnvTests/Async/" + asyncTestId + "/Results", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Blocks on GetLocalizedStringAsync. The two ids form
        /// EnvTests/{testId}/Messages/{messageId}, and cultureName goes as the query pair
        /// cultureName.
        /// </summary>
        public virtual string GetLocalizedString(string testId, string messageId, string cultureName, IEnumerable<object> replacementObjects, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetLocalizedStringAsync(testId, messageId, cultureName, replacementObjects, x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>The message's text in the culture, with the replacement objects (sent as the body) filled in.</summary>
        public virtual Task<string> GetLocalizedStringAsync(string testId, string messageId, string cultureName, IEnumerable<object> replacementObjects, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => CallAsync<string>(HttpMethod.Post, "EnvTests/" + Segment(testId) + "/Messages/" + Segment(messageId), replacementObjects, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("cultureName", cultureName));
    }
}
