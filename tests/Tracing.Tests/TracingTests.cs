/*
 * Runs the tracing library end to end. String settings in a per-test dictionary choose a provider
 * type and its options for each module, the module writes records, and ReadLog flushes and
 * disposes the provider before joining every file in the test's temp directory. Providers are
 * cached by module name, so most tests take a fresh NewModule name to get a provider built from
 * their own settings. The static switches on CdfLogger and TraceProviderFactory are set inside try
 * blocks and restored in finally. Two tests post to a local HttpListener and poll what it
 * captured.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Obrotro.Diagnostics.Tracing;
using Obrotro.Xaxd.Logging.Cdf;
using Xunit;

namespace Tracing.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so _dir and _settings belong to one test, and
    /// Dispose removes that test's directory.
    /// </summary>
    public class TracingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tracing-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Lookups in this dictionary ignore the case of the key.
        /// </summary>
        private readonly Dictionary<string, string> _settings = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Ignores the context and answers from _settings. It returns null for an absent key, which
        /// is what lets Default() below supply a value.
        /// </summary>
        private SettingGetter Getter => (context, key) => _settings.TryGetValue(key, out var value) ? value : null;

        /// <summary>A module name no other test uses (providers are cached per module name).</summary>
        private static string NewModule(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Flush comes before Dispose so buffered lines reach disk. Every file in _dir is read
        /// rather than one path. The provider is unusable afterwards, so this is called once per
        /// module, at the end of a test.
        /// </summary>
        private string ReadLog(TraceModule module)
        {
            ((TraceListener)module.TraceProvider).Flush();
            ((IDisposable)module.TraceProvider).Dispose();
            return string.Concat(Directory.GetFiles(_dir).Select(File.ReadAllText));
        }

        public void Dispose()
        {
            // Tests that use only the null or debug provider never create the directory.
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public void ProviderFromSettings_WritesLogFileAndCsv()
        {
            // Two fresh names keep the two providers apart in the per-module cache.
            string logModule = NewModule("Log"), csvModule = NewModule("Csv");
            // Keys have the form TraceProvider.<module>.<option>, and the Type option names the
            // provider class.
            _settings[$"TraceProvider.{logModule}.Type"] = "LogFileProvider";
            _settings[$"TraceProvider.{logModule}.baseFilename"] = Path.Combine(_dir, "app.log");
            _settings[$"TraceProvider.{csvModule}.Type"] = "CsvProvider";
            _settings[$"TraceProvider.{csvModule}.baseFilename"] = Path.Combine(_dir, "app.csv");

            var log = new TraceModule(logModule, Getter);
            // {0} is filled from the arguments, and the context pairs are appended in brackets
            // with quoted values, as the first Contains below shows.
            log.TraceWarning(new TC { { "User", "alice" } }, "Disk {0} full", "C");
            var csv = new TraceModule(csvModule, Getter);
            csv.TraceError(new TC { { "Code", "42" } }, "Failed, twice");

            Assert.IsType<LogFileProvider>(log.TraceProvider);
            Assert.IsType<CsvProvider>(csv.TraceProvider);
            string text = ReadLog(log) + ReadLog(csv);
            Assert.Contains($"[{logModule}] [Warning] Disk C full [User=\"alice\"]", text);
            // The message is quoted because it contains a comma, and the context pair is written
            // as Code=42 with no quotes.
            Assert.Contains($",{csvModule},,,,1,Error,\"Failed, twice\",Code=42", text);
        }

        [Fact]
        public void NamedListener_InitializesOnFirstWrite_AndWritesEmptyTraceData()
        {
            // Built directly, so no settings are read. The file path is only known after the first
            // write, which is why FilePathName is read after writing.
            var listener = new LogFileProvider(NewModule("Lst"));
            listener.WriteLine("hello listener");
            // Null data with id 7 still writes a record, with an empty {} body after the id.
            listener.TraceData(null, "src", TraceEventType.Warning, 7);
            listener.Flush();
            string path = listener.FilePathName;
            Assert.NotNull(path);
            string text = File.ReadAllText(path);
            listener.Dispose();
            File.Delete(path);
            Assert.Contains("hello listener", text);
            Assert.Contains("(7) {}", text);
        }

        [Fact]
        public void CategoryFilter_DropsCategoriesOutsideTheFilter()
        {
            string module = NewModule("Filter");
            _settings[$"TraceProvider.{module}.Type"] = "LogFileProvider";
            _settings[$"TraceProvider.{module}.baseFilename"] = Path.Combine(_dir, "filter.log");
            // A comma-separated list of category names. The space after the comma is accepted,
            // since the value parses to Error | Warning.
            _settings["TraceProvider.CategoryFilter"] = "Error, Warning";

            var trace = new TraceModule(module, Getter);
            trace.TraceInformation("info line");
            trace.TraceVerbose("verbose line");
            trace.TraceError("error line");

            // Records outside the filter are dropped before writing, so the information and
            // verbose lines never reach the file.
            Assert.Equal(TraceCategoryIds.Error | TraceCategoryIds.Warning, trace.CategoryFilter);
            string text = ReadLog(trace);
            Assert.Contains("error line", text);
            Assert.DoesNotContain("info line", text);
            Assert.DoesNotContain("verbose line", text);
        }

        [Fact]
        public void CategoryFilter_AcceptsNumbersAndFallsBackToAllOnNonsense()
        {
            // NullProvider means these modules write nothing, so only the parsed filter is
            // checked.
            _settings["TraceProvider.Type"] = "NullProvider";
            _settings["TraceProvider.CategoryFilter"] = "66"; // 0x42: Information | Warning
            // "66" is parsed as a numeric flag value, not a name, and gives the two flags named in
            // the comment.
            Assert.Equal(TraceCategoryIds.Information | TraceCategoryIds.Warning, new TraceModule(NewModule("Num"), Getter).CategoryFilter);

            _settings["TraceProvider.CategoryFilter"] = "NoSuchCategory";
            // A value that cannot be parsed does not throw. The filter falls back to All.
            Assert.Equal(TraceCategoryIds.All, new TraceModule(NewModule("Bad"), Getter).CategoryFilter);
        }

        [Fact]
        public void SettingLookup_ModuleKeyBeforeDefaultKey_WithBeforeGetter_GetterBeforeDefault()
        {
            string special = NewModule("Special"), plain = NewModule("Plain");
            // TraceProvider.Type is the default for every module, and a module-qualified key
            // overrides it for that module only.
            _settings["TraceProvider.Type"] = "NullProvider";
            _settings[$"TraceProvider.{special}.Type"] = "DebugProvider";

            Assert.IsType<DebugProvider>(new TraceModule(special, Getter).TraceProvider);
            Assert.IsType<NullProvider>(new TraceModule(plain, Getter).TraceProvider);

            // With() answers before the wrapped getter; Default() only where the getter has nothing.
            var context = new SettingGetterContext(null, Getter);
            // The short name Type answers for the full key TraceProvider.Type, even though
            // _settings holds NullProvider for that key.
            Assert.Equal("DebugProvider", Getter.With("Type", "DebugProvider")(context, "TraceProvider.Type"));
            Assert.Equal("NullProvider", Getter.Default("Type", "DebugProvider")(context, "TraceProvider.Type"));
            // _settings has no sizeLimit, so the getter returns null and the default "5" is used.
            Assert.Equal("5", Getter.Default("sizeLimit", "5")(context, "TraceProvider.sizeLimit"));
        }

        [Fact]
        public void TraceContext_EscapesValuesAndSplitsCallerInfo()
        {
            var tc = new TC(12, "Run", "/src/Job.cs") { "*Event", { "Text", "say \"hi\", then go" }, { "@Json", "{\"a\":1}" } };

            var items = tc.ToMetadataList();
            Assert.Equal(new KeyValuePair<string, string>("*Event", null), items[3]);
            // A quote in a value comes back as a prime, except under '@' (JSON) keys.
            Assert.Equal("say ′hi′, then go", items[4].Value);
            Assert.Equal("{\"a\":1}", items[5].Value);
            // The same holds when the quoted value is the very first pair.
            Assert.Equal("say ′hi′", new TC { { "Text", "say \"hi\"" } }.ToMetadataList()[0].Value);
            // Adding a key that already exists throws. The indexer used below is how a value is
            // replaced.
            Assert.Throws<ArgumentException>(() => tc.Add("Text", "again"));

            // Parse returns the caller info through out parameters, with the line as a string, and
            // returns the remaining pairs as text.
            string rest = tc.Parse(out string method, out string file, out string line);
            Assert.Equal(("Run", "/src/Job.cs", "12"), (method, file, line));
            // In the parsed text the value is wrapped in double primes and its quotes stay,
            // backslash-escaped, whereas ToMetadataList replaced them.
            Assert.StartsWith("*Event, Text=″say \\\"hi\\\", then go″", rest);
            // The CDF metadata form is the internal string with a leading bar.
            Assert.Equal("|" + tc.InternalToString(), tc.ToCdfMetadata());

            tc["Text"] = "replaced";
            Assert.Equal("replaced", tc["Text"]);
            // Newline and tab become the two-character sequences \n and \t.
            Assert.Equal("a\\nb\\tc", TC.EscapeMetadata("a\nb\tc"));
        }

        [Fact]
        public void ILogger_CdfLoggerProviderWritesThroughTraceProvider()
        {
            string category = NewModule("App");
            _settings[$"TraceProvider.{category}.Type"] = "LogFileProvider";
            _settings[$"TraceProvider.{category}.baseFilename"] = Path.Combine(_dir, "ilogger.log");

            // The minimum level is Trace so the factory does not drop the LogTrace call before it
            // reaches the provider.
            using (var factory = LoggerFactory.Create(builder => builder.SetMinimumLevel(LogLevel.Trace).AddProvider(new CdfLoggerProvider(Getter))))
            {
                var logger = factory.CreateLogger(category);
                // A TC given as the scope is merged into records written inside it, after the
                // pairs from the template's named arguments.
                using (logger.BeginScope(new TC { { "Request", "r1" } }))
                    logger.LogWarning("User {Name} failed {Count} times", "bob", 3);
                // The TC first argument supplies the record's context, and LogTrace comes out
                // under the Verbose category.
                logger.LogTrace(new TC { { "Step", "2" } }, "Step done");
                Assert.False(logger.IsEnabled(LogLevel.None));
            }

            // The same module name returns the cached provider the logger wrote to, so ReadLog
            // flushes and reads that one.
            var module = new TraceModule(category, Getter); // the same cached provider
            string text = ReadLog(module);
            // Named placeholders are filled into the message and also added as pairs in template
            // order, followed by the scope's pairs.
            Assert.Contains("[Warning] User bob failed 3 times [Name=\"bob\", Count=\"3\", Request=\"r1\"]", text);
            Assert.Contains("[Verbose] Step done [Step=\"2\"]", text);
        }

        [Fact]
        public void ILogger_Version2_LeavesTheCallersTraceContextUnchanged()
        {
            string category = NewModule("V2");
            _settings["TraceProvider.Type"] = "LogFileProvider"; // a CDF provider would turn the queue off
            _settings[$"TraceProvider.{category}.Type"] = "LogFileProvider";
            _settings[$"TraceProvider.{category}.baseFilename"] = Path.Combine(_dir, "v2.log");
            var events = new TC { { "Step", "1" } };
            var failures = new TC { { "Step", "2" } };
            var scoped = new TC { { "Step", "3" } };

            // These are static switches shared by all loggers, so finally puts back version 1,
            // scopes on and queueing on whatever the test does.
            CdfLogger.LoggerVersion = 2;
            CdfLogger.IncludeScopes = false;
            try
            {
                using (var provider = new CdfLoggerProvider(Getter))
                {
                    // Without scopes, first through the queue, then written directly.
                    var logger = provider.CreateLogger(category);
                    logger.LogInformation(events, new EventId(7), "queued first");
                    logger.LogInformation(events, new EventId(8), "queued second");
                    // Waits with no timeout until the queued records are written, so turning
                    // queueing off cannot overtake them.
                    CdfLogger.QueueWait(Timeout.Infinite);
                    CdfLogger.QueueingEnabled = false;
                    logger.LogInformation(events, new EventId(9), "direct third");
                    // An invalid format specifier is written as an error record, each time.
                    logger.LogInformation(failures, "{Count:Q} left", 3);
                    logger.LogInformation(failures, "{Count:Q} left", 4);

                    CdfLogger.IncludeScopes = true;
                    // This logger is created after IncludeScopes is turned on.
                    var scopedLogger = provider.CreateLogger(category);
                    scopedLogger.LogInformation(scoped, new EventId(10), "scoped first");
                    scopedLogger.LogInformation(scoped, new EventId(11), "scoped second");
                }
            }
            finally
            {
                CdfLogger.QueueingEnabled = true;
                CdfLogger.IncludeScopes = true;
                CdfLogger.LoggerVersion = 1;
            }

            // Each TC still holds only its own pair, so the EventId and error pairs the logger
            // wrote did not change the caller's instances.
            Assert.Equal(("Step=\"1\"", "Step=\"2\"", "Step=\"3\""), (events.ToString(), failures.ToString(), scoped.ToString()));
            string text = ReadLog(new TraceModule(category, Getter));
            Assert.Contains("queued second [Step=\"1\", EventId=\"8\"]", text);
            Assert.Contains("direct third [Step=\"1\", EventId=\"9\"]", text);
            // Splitting on the text and subtracting one counts how often it occurs: two failing
            // calls give exactly two records.
            Assert.Equal(2, text.Split("Message=\"{Count:Q} left\"").Length - 1);
            Assert.Contains("scoped second [Step=\"3\", EventId=\"11\"]", text);
        }

        [Fact]
        public void ServiceRegistrationModule_WritesThroughFactorySettings()
        {
            // The [TraceModule] of 077 takes its settings from the factory-wide setting getter.
            _settings["TraceProvider.FmaServiceRegistration.Type"] = "LogFileProvider";
            _settings["TraceProvider.FmaServiceRegistration.baseFilename"] = Path.Combine(_dir, "registration.log");
            // Set before Logging.Splunk is first used so that its provider reads these settings,
            // and cleared in finally so later tests do not see them.
            TraceProviderFactory.SettingGetter = Getter;
            try
            {
                Obrotro.Fma.Sdk.ServiceCommon.Logging.Splunk.TraceError(new TC { { "ServiceName", "svc" } }, "registration failed");
                var provider = Obrotro.Fma.Sdk.ServiceCommon.Logging.Splunk.TraceProvider;
                ((TraceListener)provider).Flush();
                // The provider takes its module name from the module's own name, not from the
                // member it is reached through.
                Assert.Equal("FmaServiceRegistration", provider.ModuleName);
                Assert.Contains("[FmaServiceRegistration] [Error] registration failed [ServiceName=\"svc\"]",
                    File.ReadAllText(((LogFileProvider)provider).FilePathName));
                ((IDisposable)provider).Dispose();
            }
            finally
            {
                TraceProviderFactory.SettingGetter = null;
            }
        }

        private static (HttpListener listener, string url, List<(string auth, string body)> posts) StartSink()
        {
            // Binding to port 0 makes the OS pick a free port. The probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var posts = new List<(string, string)>();
            // Records each request's Authorization header and body under a lock and answers 200,
            // for as long as the listener is listening.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    using var reader = new StreamReader(context.Request.InputStream);
                    string body = await reader.ReadToEndAsync();
                    lock (posts)
                        posts.Add((context.Request.Headers["Authorization"], body));
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                }
            });
            return (listener, $"http://127.0.0.1:{port}", posts);
        }

        private static string WaitForPost(List<(string auth, string body)> posts, string text)
        {
            // Polls up to 100 times at 100 ms, about ten seconds, for a post whose body contains
            // the text. Null means none arrived.
            for (int i = 0; i < 100; i++)
            {
                lock (posts)
                {
                    var hit = posts.FirstOrDefault(p => p.body.Contains(text));
                    // The default tuple has a null body, which tells a miss from a hit.
                    if (hit.body != null)
                        return hit.auth + " " + hit.body;
                }
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void SplunkSender_PostsEventsToTheCollector()
        {
            var (listener, url, posts) = StartSink();
            using (listener)
            {
                string module = NewModule("Spl");
                _settings[$"TraceProvider.{module}.Type"] = "SplunkProvider";
                _settings[$"TraceProvider.{module}.splunkToken"] = "tok";
                _settings[$"TraceProvider.{module}.splunkHttpEventCollectorUri"] = url + "/services/collector";

                var trace = new TraceModule(module, Getter);
                // Keys starting with * are left out of the posted event, as the DoesNotContain
                // check shows.
                trace.TraceInformation(new TC { { "User", "alice" }, { "*Hidden", "x" } }, "hello splunk");
                ((TraceListener)trace.TraceProvider).Flush();

                string post = WaitForPost(posts, "hello splunk");
                Assert.NotNull(post);
                // WaitForPost puts the Authorization header first, so the post starts with the
                // token scheme and value, then the JSON body.
                Assert.StartsWith("Splunk tok {", post);
                Assert.Contains($"\"source\":\"{module}\"", post);
                Assert.Contains("\"TraceCategory\":\"Information\",\"User\":\"alice\",\"Message\":\"hello splunk\"", post);
                Assert.DoesNotContain("Hidden", post);
            }
        }

        [Fact]
        public void GrafanaLokiSender_PostsStreamsToLoki()
        {
            var (listener, url, posts) = StartSink();
            using (listener)
            {
                string module = NewModule("Loki");
                _settings[$"TraceProvider.{module}.Type"] = "GrafanaLokiProvider";
                _settings[$"TraceProvider.{module}.token"] = "ltok";
                _settings[$"TraceProvider.{module}.tenantId"] = "t1";
                _settings[$"TraceProvider.{module}.environment"] = "dev";
                _settings[$"TraceProvider.{module}.geo"] = "eu";
                _settings[$"TraceProvider.{module}.product"] = "p";
                _settings[$"TraceProvider.{module}.component"] = "c";
                _settings[$"TraceProvider.{module}.httpEventCollectorUri"] = url + "/loki/api/v1/push";

                var trace = new TraceModule(module, Getter);
                trace.TraceWarning(new TC { { "User", "bob" } }, "hello loki");
                ((TraceListener)trace.TraceProvider).Flush();

                string post = WaitForPost(posts, "hello loki");
                Assert.NotNull(post);
                // Tenant id and token are joined as t1:ltok and base64-encoded for Basic
                // authentication.
                Assert.StartsWith("Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("t1:ltok")), post);
                // The environment, geo, product and component settings become the stream labels.
                Assert.Contains("\"stream\":{\"environment\":\"dev\",\"geo\":\"eu\",\"product\":\"p\",\"component\":\"c\"}", post);
                // The record is serialized as JSON inside a JSON string, so its quotes arrive
                // backslash-escaped.
                Assert.Contains("\\\"TraceCategory\\\":\\\"Warning\\\",\\\"User\\\":\\\"bob\\\",\\\"Message\\\":\\\"hello loki\\\"", post);
            }
        }
    }
}
