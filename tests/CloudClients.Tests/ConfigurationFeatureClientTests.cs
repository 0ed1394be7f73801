/*
 * The constructor registers key "k2" for "featuresvc", and xUnit runs it before every test, so
 * each test's signed calls are accepted. The feature-table test imports a table file, reads a
 * feature from it, resets the site's features and checks the exported table. The environment-test
 * test runs a published test directly and asynchronously against two components.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Obrotro.Configuration.Rest.Client;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>019's features, feature table and environment tests clients, signed with a service key, against the CloudStandIn.</summary>
    [Collection("StandIn")]
    public sealed class ConfigurationFeatureClientTests
    {
        private const string Site = "6d1c0a36-0000-4000-8000-000000000002";
        private readonly StandIn _standIn;
        private readonly Uri _api;
        private readonly ObviNexAuthenticationProfile _profile = new ObviNexAuthenticationProfile
        {
            ServiceName = "featuresvc", InstanceId = "i1", ServiceKey = "k2", ProfileType = ObviNexProfileType.CloudServiceKey, InMemoryOnly = true,
        };

        public ConfigurationFeatureClientTests(StandIn standIn)
        {
            _standIn = standIn;
            _api = new Uri(standIn.BaseUri + "obrotro/Configuration/api/");
            standIn.RegisterServiceKey("featuresvc", "k2");
        }

        [Fact]
        public void FeatureTable_ImportedFileGivesTheSiteItsFeatures()
        {
            var table = _api.GetFeatureTableClient(_profile);
            var features = _api.GetFeaturesClient(_profile);
            // The imported table enables AppProtection and disables Zones.
            var file = new MemoryStream(Encoding.UTF8.GetBytes("{\"Features\":[{\"Id\":\"AppProtection\",\"Enabled\":true},{\"Id\":\"Zones\",\"Enabled\":false}]}"));
            Assert.True(table.ImportFeatureTable(Site, new FileParameter(file, "table.json", "application/json")));

            Assert.Equal(true, (bool)features.GetFeature("AppProtection", Site).Properties["Enabled"]);
            // After the reset, the exported table shows both features disabled.
            Assert.True(features.ResetEnabledFeatures(Site));
            // Disposing the exported result releases its stream.
            using (var exported = table.GetFeatureTable(Site))
            {
                Assert.Equal(new[] { false, false }, JObject.Parse(new StreamReader(exported.Stream).ReadToEnd())["Features"].Select(f => (bool)f["Enabled"]));
            }

            // An unknown feature gives 404.
            var missing = Assert.Throws<HttpRequestException>(() => features.GetFeature("Nope", Site));
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
        }

        [Fact]
        public void EnvTests_RunDirectOrAsyncAnswersEachComponent()
        {
            var runner = _api.GetEnvTestsRunnerClient(_profile);
            var testId = (string)runner.GetPublishedTests(Site).First().Properties["Id"];
            // Two components are named, and each run is expected to give one result per component:
            // 2.
            var context = new EnvTestContext { Properties = { ["Components"] = new JArray("vm1", "vm2") } };

            Assert.Equal(2, runner.RunTest(context, testId, Site).Count);
            var runId = runner.RunAsyncTest(context, testId, Site);
            // The asynchronous run is expected to report Completed on the first status query. An
            // id that was never started gives NotFound.
            Assert.Equal(Response.Completed, runner.GetAsyncTestStatus(runId, Site));
            Assert.Equal(2, runner.TryGetAsyncTestResults(runId, Site).Count);
            Assert.Equal(Response.NotFound, runner.GetAsyncTestStatus(Guid.NewGuid(), Site));
        }
    }
}
