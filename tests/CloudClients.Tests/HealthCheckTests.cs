/*
 * Exercises the health checkers with HttpClient instances built over Recorder, so every probe is
 * answered in process and the configured endpoint is never contacted. Settings builds the shared
 * configuration and varies only the number of requests per check. Checks are run directly to count
 * retries and failures and to trace the service checker's connect-then-ping fallback. A collector
 * built from a dependencies file is then polled against the StandIn host until its result leaves
 * Undetermined.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Logging;
using Obrotro.CloudServices.Resilience.HealthMonitoring;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.Resilience.HealthMonitoring.ObviNexService;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>014: health checks with retries, the connect-to-ping fallback and the collector.</summary>
    [Collection("StandIn")]
    public sealed class HealthCheckTests
    {
        private readonly StandIn _standIn;

        public HealthCheckTests(StandIn standIn) => _standIn = standIn;

        /// <summary>
        /// Records each message with its level so tests can count and inspect what a checker
        /// logged; the logging type is dropped.
        /// </summary>
        private sealed class ListLogger : ILogger
        {
            public List<(string, LoggingLevel)> Lines { get; } = new List<(string, LoggingLevel)>();

            public void Write(string message, LoggingLevel level = LoggingLevel.Info, LoggingType type = LoggingType.General) => Lines.Add((message, level));
        }

        /// <summary>
        /// requests becomes RequestsPerHealthCheck. Endpoint is never reached, because every
        /// checker here gets an HttpClient over Recorder.
        /// </summary>
        private static HealthCheckSettings<HttpsSettings> Settings(int requests = 3) => new HealthCheckSettings<HttpsSettings>
        {
            Component = "svc", RequestsPerHealthCheck = requests, RequestTimeoutInMs = 2000,
            ConnectionSettings = new HttpsSettings { Product = "p", Endpoint = "http://127.0.0.1:9/svc" },
        };

        [Fact]
        public async Task Check_RetriesUntilOneRequestSucceeds()
        {
            // calls counts requests: the first two get 500 and the third gets 200. The result is
            // Healthy only because the checker retries within its limit of three, and it stops at
            // the first success.
            var calls = 0;
            var recorder = new Recorder(_ => Recorder.Reply(++calls < 3 ? HttpStatusCode.InternalServerError : HttpStatusCode.OK));
            var result = await new HttpsHealthChecker(Settings(), new ListLogger(), new HttpClient(recorder)).CheckHealthAsync();
            Assert.Equal((ServiceHealthStatus.Healthy, 200, 3), (result.Status, result.SubStatusCode, calls));
        }

        [Fact]
        public async Task Check_IsUnhealthyAndLoggedWhenEveryAttemptFails()
        {
            var logger = new ListLogger();
            // Every reply is 503, so both allowed attempts fail. The test expects Unhealthy with
            // sub-status 521, exactly two requests, 503 in the last error message, and a single
            // Error-level log line for the whole check rather than one per attempt.
            var recorder = new Recorder(_ => Recorder.Reply(HttpStatusCode.ServiceUnavailable));
            var result = await new HttpsHealthChecker(Settings(2), logger, new HttpClient(recorder)).CheckHealthAsync();
            Assert.Equal((ServiceHealthStatus.Unhealthy, 521, 2), (result.Status, result.SubStatusCode, recorder.Requests.Count));
            Assert.Contains("503", result.LastErrorMessage);
            Assert.Equal(LoggingLevel.Error, Assert.Single(logger.Lines).Item2);

            // Zero requests per check is refused in the constructor, before any request is sent.
            Assert.Throws<ArgumentOutOfRangeException>(() => new HttpsHealthChecker(Settings(0), logger, new HttpClient(recorder)));
        }

        [Fact]
        public async Task ServiceChecker_FallsBackFromConnectToPingForGood()
        {
            // Only the connect path answers 404. The first check falls back to ping, and the
            // second goes straight to ping, so this checker instance remembers the fallback across
            // calls.
            var recorder = new Recorder(r => Recorder.Reply(r.RequestUri.AbsolutePath == "/root/status/connect" ? HttpStatusCode.NotFound : HttpStatusCode.OK));
            var checker = new ObrotroServiceHealthChecker(Settings(), new ListLogger(), new HttpClient(recorder));
            Assert.True((await checker.CheckHealthAsync()).Success);
            Assert.True((await checker.CheckHealthAsync()).Success);
            Assert.Equal(new[] { "/root/status/connect", "/root/ping", "/root/ping" }, recorder.Requests.Select(r => r.RequestUri.AbsolutePath));

            // A connect endpoint that fails (other than 404) decides the result; ping is not tried.
            var failing = new Recorder(_ => Recorder.Reply(HttpStatusCode.InternalServerError));
            // With one request per check a single 500 is final, so exactly one request is
            // recorded.
            Assert.False((await new ObrotroServiceHealthChecker(Settings(1), new ListLogger(), new HttpClient(failing)).CheckHealthAsync()).Success);
            Assert.Single(failing.Requests);
        }

        [Fact]
        public async Task Collector_BuiltFromDependenciesFile_ReportsTheServicesHealth()
        {
            var directory = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(directory, "dependencies.json"),
                "[{\"Type\":\"ObviNexService\",\"Component\":\"c\",\"ConnectionSettings\":{\"ServiceUriTemplate\":\"Settings:template\",\"Services\":[\"identity\"]}}]");
            // The dependencies file refers to the URI template through a Settings: name. The
            // settingsGetter lambda resolves that name to the host address followed by a bracketed
            // token, which the service name identity fills to give the component asserted below.
            var dependencies = DependenciesFileParser.ParseFile(directory, settingsGetter: name => name == "template" ? _standIn.BaseUri + "[ctxwsservice]" : null);

            var collector = new HealthCheckCollectorBuilder(dependencies).WithObrotroServiceHealthChecker(new ListLogger()).Build();
            using var stop = new CancellationTokenSource();
            // Start runs checks in the background, so the loop polls GetResults every 20 ms, up to
            // 500 times, until the single result leaves Undetermined. The last result read is
            // asserted even if the limit is reached.
            collector.Start(stop.Token);
            ServiceHealthCheckResult result;
            for (var i = 0; (result = collector.GetResults().Single()).Status == ServiceHealthStatus.Undetermined && i < 500; i++)
            {
                await Task.Delay(20);
            }

            stop.Cancel();
            Assert.Equal((ServiceHealthStatus.Healthy, _standIn.BaseUri + "identity"), (result.Status, result.Component));
        }
    }
}
