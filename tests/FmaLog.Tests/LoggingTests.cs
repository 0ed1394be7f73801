/*
 * Tests the trace-module logger against providers chosen by settings. TestSettings replaces the
 * provider factory's setting lookup with a fixed table. The table sends one module to a log file
 * in a per-run temp folder and sends the others to null providers with different category filters.
 * The tests read the file back, compare IsTracing with the CDF recorder's own answer for several
 * category and level pairs, and check that the always-on destination uses its own recorder. They
 * also check that a base logger taken before Log.Init follows the module set later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FmaLog;
using Obrotro.Diagnostics.Tracing;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Cdf.Net;
using Xunit;

namespace FmaLog.Tests
{
    /// <summary>
    /// Trace provider settings for the modules these tests create, the way app settings give them.
    /// </summary>
    internal static class TestSettings
    {
        /// <summary>
        /// A new Guid per run keeps this folder apart from files left by earlier runs, so ReadLog
        /// sees only this run's output.
        /// </summary>
        public static readonly string LogFolder = Path.Combine(Path.GetTempPath(), "fmalog-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Entry is missing from FmaLogJob's filter. FmaLogAot's own provider filters None while
        /// its AOT sub-provider filters All, so plain error tracing is off there but support errors
        /// are on.
        /// </summary>
        private static readonly Dictionary<string, string> Settings = new Dictionary<string, string>
        {
            ["TraceProvider.FmaLogJob.Type"] = "LogFileProvider",
            ["TraceProvider.FmaLogJob.baseFilename"] = Path.Combine(LogFolder, "job.log"),
            ["TraceProvider.FmaLogJob.bufferSize"] = "128",
            ["TraceProvider.FmaLogJob.CategoryFilter"] = "Error, Warning, Information",
            ["TraceProvider.FmaLogFilter.Type"] = "NullProvider",
            ["TraceProvider.FmaLogFilter.CategoryFilter"] = "Error, Information",
            ["TraceProvider.FmaLogAot.Type"] = "NullProvider",
            ["TraceProvider.FmaLogAot.CategoryFilter"] = "None",
            ["TraceProvider.FmaLogAot.AOT.Type"] = "NullProvider",
            ["TraceProvider.FmaLogAot.AOT.CategoryFilter"] = "All",
            ["TraceProvider.FmaLogBase.Type"] = "NullProvider",
            ["TraceProvider.FmaLogBase.CategoryFilter"] = "All",
            ["TraceProvider.Type"] = "NullProvider",
            ["TraceProvider.CategoryFilter"] = "None",
        };

        public static void Apply()
        {
            // The factory asks for every setting through this delegate. Keys missing from the
            // table come back as null.
            TraceProviderFactory.SettingGetter = (context, key) => Settings.TryGetValue(key, out var value) ? value : null;
        }
    }

    public class LogSourceModuleTests
    {
        /// <summary>
        /// Runs before each test, because xUnit builds the class per test. The getter is a static
        /// property, so each run simply sets it again.
        /// </summary>
        public LogSourceModuleTests() => TestSettings.Apply();

        [Fact]
        public void ModuleLogsThroughTheProviderItsSettingsChoose()
        {
            IFmaLog log = new LogSourceModule("FmaLogJob", "2B8E6D3A-6A51-4C4F-9C0B-0D2B4E8F1A11").WithTraceContext();
            var failed = 2;

            log.TraceErr($"{failed} accounts failed");
            log.WithPrefix("ADIDENTITY: ").WithProperty("IdentityPool", "Pool1").TraceMsg("Connected to {0}", "localhost");
            // Entry is not in FmaLogJob's category filter, so this text must not reach the file.
            log.TraceEntryExit("entry is filtered out");

            var text = ReadLog();
            Assert.Contains("2 accounts failed", text);
            Assert.Contains("ADIDENTITY: Connected to localhost", text);
            Assert.Contains("IdentityPool", text);
            Assert.Contains("Pool1", text);
            Assert.DoesNotContain("entry is filtered out", text);
        }

        private static string ReadLog()
        {
            var builder = new StringBuilder();
            foreach (var file in Directory.GetFiles(TestSettings.LogFolder))
            {
                // Sharing ReadWrite and Delete lets the file open while the log provider still
                // holds it for writing.
                using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                using var reader = new StreamReader(stream);
                builder.Append(reader.ReadToEnd());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Flags pick the category (Failure counts as Error, Private and Noise as Verbose); a verbose
        /// or debug level makes any category Verbose.
        /// </summary>
        [Theory]
        [InlineData(Category.Error, SeverityLevel.Urgent, true)]
        [InlineData(Category.Failure, SeverityLevel.Significant, true)]
        [InlineData(Category.Info, SeverityLevel.Informational, true)]
        [InlineData(Category.Warning, SeverityLevel.Urgent, false)]
        [InlineData(Category.Entry, SeverityLevel.Informational, false)]
        [InlineData(Category.Noise, SeverityLevel.Urgent, false)]
        [InlineData(Category.Error, SeverityLevel.Verbose, false)]
        [InlineData(Category.Info, SeverityLevel.Debug, false)]
        public void CategoryFilterAndLevelDecideWhatIsTraced(Category category, SeverityLevel level, bool expected)
        {
            var log = new LogSourceModule("FmaLogFilter", null);

            // The logger and the recorder must agree. For example, Warning with Urgent is false
            // because FmaLogFilter only accepts Error and Information, and Error with Verbose is
            // false because the verbose level turns it into the Verbose category.
            Assert.Equal(expected, log.IsTracing(new LogSettings(category, level)));
            Assert.Equal(expected, log.CdfRecorder.IsEnabled((int)category, (int)level));
        }

        [Fact]
        public void AlwaysOnDestinationUsesTheAotRecorder()
        {
            var log = new LogSourceModule("FmaLogAot", null);

            // FmaLogAot's own provider filters None, so the plain error check is false even though
            // the AOT recorder accepts everything.
            Assert.False(log.IsTracingError());
            Assert.True(log.IsTracingSupportError());
        }

        /// <summary>
        /// The attribute gives the module name whose settings apply, plus a GUID. The base-logger
        /// test initializes Log with this type.
        /// </summary>
        [TracingModule("FmaLogBase", "5C1A7E42-93D0-4B7A-8E6F-1F2A3B4C5D6E")]
        private sealed class BaseModule : Obrotro.Xaxd.Cdf.Net.TraceModule
        {
        }

        [Fact]
        public void BaseLoggerTakenBeforeInitFollowsIt()
        {
            // Taken while Log still has its default module, which, as the assertion shows, traces
            // no errors.
            var early = Log.BaseFmaLog.WithTransactionId();
            Assert.False(early.IsTracingError());

            Log.Init(typeof(BaseModule), "FmaLogBase");

            Assert.True(early.IsTracingError());
            // Both refer to the same underlying logger, and that is why early sees the module set
            // by Init.
            Assert.Same(early.LoggerWithoutExtensions, Log.BaseFmaLog.LoggerWithoutExtensions);
        }
    }
}
