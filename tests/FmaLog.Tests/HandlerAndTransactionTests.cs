/*
 * Tests the logging extension methods and the transaction-id lookup. The first class uses a logger
 * that records its writes to check that interpolated messages are formatted only when tracing is
 * on, and that they carry the chosen settings and properties. The second class listens to its own
 * activity source so that started activities are recorded. It checks how the transaction id comes
 * from the current activity's trace id, from an identifier that was set, or from a request header.
 * Each transaction test runs inside Task.Run, so any change to Activity.Current stays in that
 * task's async flow.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FmaLog;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Transactions;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.Xaxd.DistributedTracing.Instrumentation.Http;
using Xunit;

namespace FmaLog.Tests
{
    public class MsgStringHandlerTests
    {
        /// <summary>
        /// Answers IsTracing as told and keeps what is written.
        /// </summary>
        private sealed class RecordingLog : IFmaLog
        {
            public bool Tracing;
            public readonly List<(LogSettings Settings, string Text)> Written = new List<(LogSettings, string)>();

            public IFmaLog LoggerWithoutExtensions => this;

            /// <summary>
            /// Text is rendered with the invariant culture, so the F2 hole in the enabled test
            /// gives 1.50 on any machine.
            /// </summary>
            public void Trace(LogSettings logSettings, IFmaLogInfo logInfo) => Written.Add((logSettings, logInfo.ToString(CultureInfo.InvariantCulture)));

            public bool IsTracing(LogSettings logSettings) => Tracing;

            /// <summary>
            /// Reports logging for any type this recorder is an instance of, such as IFmaLog
            /// itself.
            /// </summary>
            public bool IsLogging(Type type) => type.IsInstanceOfType(this);
        }

        /// <summary>
        /// Counts calls to Hole. xUnit builds a new instance of the class for each test, so every
        /// test starts at zero.
        /// </summary>
        private int evaluated;

        private int Hole() => ++evaluated;

        [Fact]
        public void DisabledLoggerNeverEvaluatesTheHoles()
        {
            var log = new RecordingLog { Tracing = false };

            // If the handler formatted the string before asking IsTracing, evaluated would already
            // be nonzero here.
            log.TraceErr($"value {Hole()}");
            log.TraceMsg(SeverityLevel.Verbose, $"value {Hole()}");

            Assert.Equal(0, evaluated);
            Assert.Empty(log.Written);
        }

        [Fact]
        public void EnabledLoggerWritesTheTextOnceWithTheCallersSettings()
        {
            var log = new RecordingLog { Tracing = true };

            log.WithProperty("Pool", "P1").TraceSupportWarning($"value {Hole()} of {1.5:F2}");

            var (settings, text) = Assert.Single(log.Written);
            Assert.Equal(1, evaluated);
            // The property added by WithProperty is appended after the message as Pool=P1.
            Assert.Equal("value 1 of 1.50 Pool=P1", text);
            // TraceSupportWarning fixes the warning category, the significant level and the
            // CdfAndAOT destination, whatever the caller logged through.
            Assert.Equal(Category.Warning, settings.Category);
            Assert.Equal(SeverityLevel.Significant, settings.Level);
            Assert.Equal(LogDestinations.CdfAndAOT, settings.LogDestination);
        }

        [Fact]
        public void FormatWithoutArgumentsIsWrittenAsItStands()
        {
            var log = new RecordingLog { Tracing = true };

            // With no arguments the text is not used as a format string, so its braces survive.
            // With arguments it is formatted, giving 1-a.
            log.TraceErr("braces {0} stay");
            log.TraceErr("{0}-{1}", 1, "a");

            Assert.Equal(new[] { "braces {0} stay", "1-a" }, log.Written.Select(w => w.Text));
        }
    }

    public class TransactionIdTests
    {
        private static readonly ActivitySource Source = new ActivitySource("FmaLog.Tests");

        static TransactionIdTests()
        {
            // Without a listener StartActivity returns null. This listener records every activity
            // from this source, so the tests get real activities.
            ActivitySource.AddActivityListener(new ActivityListener
            {
                ShouldListenTo = source => source.Name == "FmaLog.Tests",
                Sample = (ref ActivityCreationOptions<ActivityContext> _) => ActivitySamplingResult.AllDataAndRecorded
            });
        }

        [Fact]
        public Task WithoutActivityThereIsNoTransaction() => Task.Run(() =>
        {
            // Clearing it inside the task leaves the calling context untouched.
            Activity.Current = null;
            Assert.Null(TransactionIdStore.CurrentTransactionId);
            Assert.Null(TransactionIdStore.CurrentTransactionGuid);
            Assert.True(TransactionIdStore.CurrentIsNullOrInternal());
        });

        [Fact]
        public Task ActivityWithoutGivenIdUsesItsTraceId() => Task.Run(() =>
        {
            using var activity = Source.StartActivity("internal");

            // The trace id's 32 hex digits parse as a Guid in N format, and that Guid is the
            // expected id when none was given.
            var expected = Guid.ParseExact(activity.TraceId.ToHexString(), "N");
            Assert.Equal(expected.ToString(), TransactionIdStore.CurrentTransactionId);
            Assert.Equal(expected, TransactionIdStore.CurrentTransactionGuid);
            Assert.True(TransactionIdStore.CurrentIsNullOrInternal());
        });

        [Fact]
        public Task GivenIdIsTheTransactionOfTheFlowAndItsChildren() => Task.Run(() =>
        {
            Activity.Current = null;
            var id = Guid.NewGuid();

            // The id is set before the child starts. The assertions show that the child reports
            // it, that the store returns it, and that the child emits it as a header.
            FmaTransactionScope.SetTransactionIdentifier(id.ToByteArray());
            using var child = Source.StartActivity("child");

            Assert.Equal(id.ToString(), child.TransactionId());
            Assert.Equal(id, TransactionIdStore.CurrentTransactionGuid);
            Assert.False(TransactionIdStore.CurrentIsNullOrInternal());
            Assert.Contains(new KeyValuePair<string, string>("Obrotro-TransactionId", id.ToString()), child.TraceContextHeadersCollection());
        });

        [Fact]
        public Task HeaderIdReplacesTheInternalOneAndNonGuidIdsHaveNoGuid() => Task.Run(() =>
        {
            using var activity = Source.StartActivity("server");
            var request = new HttpRequestMessage();
            request.Headers.Add("Obrotro-TransactionId", "job-42");

            activity.SetTransactionIdFromHeader(request.Headers);

            Assert.Equal("job-42", TransactionIdStore.CurrentTransactionId);
            // The header value is taken as it stands. Since job-42 is not a Guid, the Guid form is
            // null.
            Assert.Null(TransactionIdStore.CurrentTransactionGuid);
            Assert.False(activity.IsNullOrInternallyGenerated());
        });
    }
}
