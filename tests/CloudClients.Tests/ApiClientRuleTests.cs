/*
 * Hands each client a Recorder, which keeps every request the client sends and answers it with the
 * reply its function builds. The request rules are then checked on the recorded messages, without
 * a real service. Only the last test makes a real connection, to an unreachable loopback port.
 * Tests check the URI shape, query escaping, headers from request settings and per-call arguments,
 * service-key signing and how failures are mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Obrotro.CloudServices.Administrators.Client;
using Obrotro.CloudServices.Directory.Api.Client;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;
using Obrotro.CloudServices.SystemLog.Client;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>The request rules of ServiceClient: URIs, escaping, settings, signing.</summary>
    public sealed class ApiClientRuleTests
    {
        /// <summary>
        /// For example, "a b&amp;c+d/e#f" escapes to a%20b%26c%2Bd%2Fe%23f. An empty value stays as
        /// "empty=", while the null-valued "gone" pair is dropped. A path that already has a query
        /// gets the new pairs after '&amp;'.
        /// </summary>
        [Theory]
        [InlineData("forests", "forests")]
        [InlineData("forests/x/", "forests/x/?provider=AD&name=a%20b%26c%2Bd%2Fe%23f&empty=")]
        [InlineData("records?customer=c1", "records?customer=c1&provider=AD&name=a%20b%26c%2Bd%2Fe%23f&empty=")]
        public void BuildEscapedUri_EscapesQueryValuesAndDropsNulls(string path, string expected)
        {
            // The "forests" row has no parameters, and its expected value shows that no '?' is
            // added.
            var parameters = path == "forests"
                ? Array.Empty<KeyValuePair<string, string>>()
                : new[] { Pairing.Of("provider", "AD"), Pairing.Of("name", "a b&c+d/e#f"), Pairing.Of("empty", ""), Pairing.Of("gone", null) };
            Assert.Equal(expected, UriHelper.BuildEscapedUri(path, parameters));
        }

        [Fact]
        public async Task Requests_GoBelowTheBaseAddress_WithTheClientSettings()
        {
            var recorder = new Recorder(_ => Recorder.Reply(HttpStatusCode.OK, "{\"Items\":[]}"));
            // The base address has its own path, "customer1/directory", which must survive when
            // the request path is joined to it.
            using var client = new DirectoryClient("http://127.0.0.1/customer1/directory", recorder);
            // The transaction id is sent as the "Obrotro-TransactionId" header, and the extra
            // pairs are sent as headers unchanged.
            client.SetRequestSettings(new RequestSettings
            {
                IncomingHeaders = new IncomingHeaders { TransactionId = "tx-9" },
                Headers = new[] { Pairing.Of("X-Extra", "1") },
            });

            // The leading '/' of "/users/query" stays below the base path.
            await client.GetUsers();
            var request = Assert.Single(recorder.Requests);
            Assert.Equal("http://127.0.0.1/customer1/directory/users/query", request.RequestUri.AbsoluteUri);
            Assert.Equal("tx-9", request.Headers.GetValues("Obrotro-TransactionId").Single());
            Assert.Equal("1", request.Headers.GetValues("X-Extra").Single());
            // The users query sends a JSON body.
            Assert.Equal("application/json", request.Content.Headers.ContentType.MediaType);
        }

        [Fact]
        public async Task PerCallHeaders_DoNotStayOnTheClient()
        {
            var recorder = new Recorder(_ => Recorder.Reply(HttpStatusCode.OK, "{\"Items\":[]}"));
            using var log = new SystemLogClient("http://127.0.0.1/log/", recorder);
            // The continuation token is sent in the X-CC-ContinuationToken header of that call
            // only. The following call, with a null query, must not carry it over.
            await log.GetRecordsAsync(new GetRecordsQuery { ContinuationToken = "2" });
            await log.GetRecordsAsync(null);
            Assert.Equal("2", recorder.Requests[0].Headers.GetValues("X-CC-ContinuationToken").Single());
            Assert.False(recorder.Requests[1].Headers.Contains("X-CC-ContinuationToken"));

            // The administrators client sends a session token only on the call that has one.
            using var admins = new AdministratorsClient("http://127.0.0.1/adm/", recorder);
            // Both clients share one recorder, so these requests land at indices 2 and 3.
            await admins.GetAsync("oid", "session-1");
            await admins.GetAsync("oid");
            Assert.Equal("session-1", recorder.Requests[2].Headers.GetValues("Obrotro-ConsistencyToken").Single());
            Assert.False(recorder.Requests[3].Headers.Contains("Obrotro-ConsistencyToken"));
        }

        [Fact]
        public async Task ServiceKey_SignsEachRequest_AndBearerTokenWinsOverIt()
        {
            var recorder = new Recorder(_ => Recorder.Reply(HttpStatusCode.OK, "{\"Items\":[]}"));
            using var client = new IdentityClient("http://127.0.0.1/idn/", new ServiceKeyParameters { ServiceName = "svc", InstanceId = "i1", SigningKey = "k3y" }, recorder);
            await client.GetForests();

            var expected = Convert.ToBase64String(HMACSHA256.HashData(Encoding.UTF8.GetBytes("k3y"), Encoding.UTF8.GetBytes("GET http://127.0.0.1/idn/forests")));
            Assert.Equal($"CWSAuth service=svc, instance=i1, signature={expected}", recorder.Requests[0].Headers.GetValues("Authorization").Single());

            // With a bearer token set, the Authorization header takes the bearer form and no
            // longer carries a signature.
            client.SetRequestSettings(new RequestSettings { BearerToken = "t0k" });
            await client.GetForests();
            Assert.Equal("CWSAuth bearer=t0k", recorder.Requests[1].Headers.GetValues("Authorization").Single());
        }

        [Fact]
        public async Task FailureStatus_BecomesTheClientsException()
        {
            var recorder = new Recorder(_ => Recorder.Reply(HttpStatusCode.Conflict, "{\"error\":\"exists\"}"));
            using var client = new IdentityClient("http://127.0.0.1/idn/", recorder);
            // A non-success status becomes IdentityException, carrying the status code and the raw
            // response body.
            var error = await Assert.ThrowsAsync<IdentityException>(() => client.GetForests());
            Assert.Equal((HttpStatusCode.Conflict, "{\"error\":\"exists\"}"), (error.StatusCode, error.Detail));

            // An empty base address is refused in the constructor.
            Assert.Throws<ArgumentException>(() => new IdentityClient(string.Empty));

            // An unreachable service: the message comes from the client's embedded resources.
            using var directory = new DirectoryClient("http://127.0.0.1:1/");
            var down = await Assert.ThrowsAsync<DirectoryException>(() => directory.Ping());
            Assert.Equal("Service is temporarily unavailable. Try again later .", down.Message);
        }
    }
}
