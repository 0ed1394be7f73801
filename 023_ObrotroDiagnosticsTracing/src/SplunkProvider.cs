/*
 * Turns each trace call into an EventTrace tagged with a category string and hands it to a
 * SplunkSender, which does the actual sending. Both Create factories return the listener already
 * registered under the same name when LookupInstance finds one; otherwise they build a settings
 * chain and run InitializeProvider. InitializeProvider, under SyncRoot and only once, gets a
 * sender from SplunkSender.GetInstance keyed by index, token and URI, and applies the optional
 * sender settings only when RefCount is 1. The Trace* methods call m_sender with no initialization
 * check, so InitializeProvider has to run before them; ListenerWrite and Flush call
 * InitializeListenerIfNeeded first. Dispose disposes the sender only when m_disposeSplunkSender is
 * set.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace Obrotro.Diagnostics.Tracing
{
    public class SplunkProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ICdfProviderBackend, ITraceWriter
    {
        /// <summary>
        /// Setting keys that InitializeProvider reads through context.GetAttribute; the Create
        /// factories write the first seven listed here.
        /// </summary>
        public const string SplunkIndexAttribute = "splunkIndex";
        public const string SplunkTokenAttribute = "splunkToken";
        public const string SplunkHttpEventCollectorUriAttribute = "splunkHttpEventCollectorUri";
        public const string SplunkSourceTypeAttribute = "splunkSourceType";
        public const string SplunkVersionAttribute = "splunkVersion";
        public const string SplunkThreadPriorityAttribute = "splunkThreadPriority";
        public const string SplunkPropertiesWrapperAttribute = "splunkPropertiesWrapper";
        public const string SplunkPropertiesWrapperExcludeAttribute = "splunkPropertiesWrapperExclude";
        public const string SplunkExcludedPropertiesAttribute = "splunkExcludedProperties";
        public const string SplunkEmbedJsonAlwaysAttribute = "splunkEmbedJsonAlways";
        public const string SplunkFlushOnShutdownAttribute = "splunkFlushOnShutdown";
        public const string DisposeSplunkSenderAttribute = "disposeSplunkSender";

        /// <summary>
        /// The sender every trace call goes to; InitializeProvider assigns it from
        /// SplunkSender.GetInstance, and Dispose sets it back to null.
        /// </summary>
        private SplunkSender m_sender;
        /// <summary>
        /// Decides whether Dispose also disposes m_sender; when false, whoever supplied the sender
        /// is left to dispose it.
        /// </summary>
        private bool m_disposeSplunkSender;

        /// <summary>
        /// The explicit ITraceWriter methods use the caller's time; threadId and processorNumber
        /// are accepted but never passed into the EventTrace.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message) { TraceCategory = "Verbose" });
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message) { TraceCategory = "Information" });
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message) { TraceCategory = "Warning" });
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message) { TraceCategory = "Error" });
        }

        /// <summary>
        /// The public overloads stamp each event with DateTime.UtcNow at the moment of the call;
        /// only the category string differs between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "Verbose" });
        }

        /// <summary>
        /// Format and args go to EventTrace unchanged, so no formatting happens in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "Verbose" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "Information" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "Information" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "Warning" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "Warning" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "Error" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "Error" });
        }

        /// <summary>
        /// With no argument the compiler supplies the calling member's name, so a call from a
        /// method Save() sends the message "Save".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName] string message = "")
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "EntryExit" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "EntryExit" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "Performance" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "Performance" });
        }

        /// <summary>
        /// These overloads also put the caller's trace context into the EventTrace.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "Verbose" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = "Verbose" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "Information" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = "Information" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "Warning" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = "Warning" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "Error" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = "Error" });
        }

        /// <summary>
        /// As in the overload without a context, an omitted message becomes the caller's member
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "EntryExit" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = "EntryExit" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "Performance" });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args){ TraceCategory = "Performance" });
        }

        /// <summary>
        /// Declares that concurrent calls are acceptable; nothing in this class takes a lock around
        /// Send.
        /// </summary>
        public override bool IsThreadSafe => true;

        /// <summary>
        /// The listener path: the sender is set up lazily first, then the category's Name becomes
        /// the event's category string; eventCache and source are ignored, and the time is always
        /// UtcNow.
        /// </summary>
        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            InitializeListenerIfNeeded();
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = traceCategory.Name });
        }

        /// <summary>
        /// Initializes first, so a Flush that arrives before any write still has a sender to flush.
        /// </summary>
        public override void Flush()
        {
            InitializeListenerIfNeeded();
            m_sender.Flush();
        }

        /// <summary>
        /// Returns null after Dispose has run.
        /// </summary>
        public SplunkSender Sender => m_sender;

        /// <summary>
        /// Builds a provider around an existing sender, copying that sender's index, token, URI,
        /// source type and version into the settings InitializeProvider reads.
        /// </summary>
        public static SplunkProvider Create(string name, SplunkSender splunkSender, bool splunkFlushOnShutdown = true, bool disposeSplunkSender = true)
        {
            if (splunkSender == null)
                throw new ArgumentNullException(nameof(splunkSender));
            // When a listener with this name already exists, it is returned and the sender and
            // flags passed here are ignored; if that listener is not a SplunkProvider, the cast
            // throws InvalidCastException.
            if (LookupInstance(name, out CtxTraceListener existing))
                return (SplunkProvider)existing;

            var provider = new SplunkProvider(name) { m_sender = splunkSender, m_disposeSplunkSender = disposeSplunkSender };
            // The null SettingGetter only supplies the starting type for the With extension chain;
            // the booleans become "True"/"False", which bool.Parse in InitializeProvider reads
            // back.
            var context = new SettingGetterContext(provider, ((SettingGetter)null)
                .With(SplunkIndexAttribute, splunkSender.SplunkIndex)
                .With(SplunkTokenAttribute, splunkSender.SplunkToken)
                .With(SplunkHttpEventCollectorUriAttribute, splunkSender.HttpEventCollectorUri.ToString())
                .With(SplunkSourceTypeAttribute, splunkSender.SourceType)
                .With(SplunkVersionAttribute, splunkSender.Version)
                .With(SplunkFlushOnShutdownAttribute, splunkFlushOnShutdown.ToString(CultureInfo.InvariantCulture))
                .With(DisposeSplunkSenderAttribute, disposeSplunkSender.ToString(CultureInfo.InvariantCulture)));
            // Passes false for isListener because this path is programmatic setup, not listener
            // initialization.
            provider.InitializeProvider(context, false);
            return provider;
        }

        /// <summary>
        /// Only index, token and URI are checked for null; source type and version may be null, and
        /// the ArgumentNullException parameter name is the setting key, e.g. "splunkIndex".
        /// </summary>
        public static SplunkProvider Create(string name, string splunkIndex, string splunkToken, Uri httpEventCollectorUri, string splunkSourceType, string splunkVersion, bool splunkFlushOnShutdown = true, bool disposeSplunkSender = true)
        {
            if (splunkIndex == null)
                throw new ArgumentNullException(SplunkIndexAttribute);
            if (splunkToken == null)
                throw new ArgumentNullException(SplunkTokenAttribute);
            if (httpEventCollectorUri == null)
                throw new ArgumentNullException(nameof(httpEventCollectorUri));
            if (LookupInstance(name, out CtxTraceListener existing))
                return (SplunkProvider)existing;

            // m_sender stays null here until InitializeProvider sets it.
            var provider = new SplunkProvider(name) { m_disposeSplunkSender = disposeSplunkSender };
            var context = new SettingGetterContext(provider, ((SettingGetter)null)
                .With(SplunkIndexAttribute, splunkIndex)
                .With(SplunkTokenAttribute, splunkToken)
                .With(SplunkHttpEventCollectorUriAttribute, httpEventCollectorUri.AbsoluteUri)
                .With(SplunkSourceTypeAttribute, splunkSourceType)
                .With(SplunkVersionAttribute, splunkVersion)
                .With(SplunkFlushOnShutdownAttribute, splunkFlushOnShutdown.ToString(CultureInfo.InvariantCulture))
                .With(DisposeSplunkSenderAttribute, disposeSplunkSender.ToString(CultureInfo.InvariantCulture)));
            provider.InitializeProvider(context, false);
            return provider;
        }

        /// <summary>
        /// Creates a provider with no name and no sender; m_sender stays null until
        /// InitializeProvider runs.
        /// </summary>
        public SplunkProvider()
        {
        }

        public SplunkProvider(string name)
            : base(name)
        {
        }

        protected override string[] GetSupportedAttributes()
        {
            // The properties-wrapper, excluded-properties and embed-JSON keys are read in
            // InitializeProvider but are absent from this list.
            return new []{EnabledAttribute, SplunkIndexAttribute, SplunkTokenAttribute, SplunkHttpEventCollectorUriAttribute, SplunkSourceTypeAttribute, SplunkVersionAttribute, SplunkThreadPriorityAttribute, SplunkFlushOnShutdownAttribute, DisposeSplunkSenderAttribute};
        }

        /// <summary>
        /// Throws on a null context, and otherwise always returns this provider, whether or not it
        /// was already initialized.
        /// </summary>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            // The lock together with the m_initialized check means that concurrent or repeated
            // calls return early without calling GetInstance a second time.
            lock (SyncRoot)
            {
                if (m_initialized)
                    return this;
                base.InitializeProvider(context, isListener);

                var attribute = context.GetAttribute(DisposeSplunkSenderAttribute);
                // A missing setting means true; "False" means false; any text that bool.Parse
                // rejects throws FormatException.
                m_disposeSplunkSender = attribute == null || bool.Parse(attribute);

                // A missing URI setting makes new Uri throw ArgumentNullException, and unparseable
                // text throws UriFormatException, before any sender is obtained.
                m_sender = SplunkSender.GetInstance(context.GetAttribute(SplunkIndexAttribute), context.GetAttribute(SplunkTokenAttribute), new Uri(context.GetAttribute(SplunkHttpEventCollectorUriAttribute)), null);
                // The sender settings below are applied only when RefCount is 1. If GetInstance
                // returns a sender another holder already has, RefCount is above 1, so this
                // provider's priority, source type and other settings are skipped and the sender
                // keeps its earlier values.
                if (m_sender.RefCount == 1)
                {
                    attribute = context.GetAttribute(SplunkThreadPriorityAttribute);
                    if (attribute != null)
                        m_sender.Priority = (System.Threading.ThreadPriority)Enum.Parse(typeof(System.Threading.ThreadPriority), attribute);

                    attribute = context.GetAttribute(SplunkFlushOnShutdownAttribute);
                    // As with disposal, a missing value defaults to true.
                    m_sender.FlushOnShutdown = attribute == null || bool.Parse(attribute);

                    attribute = context.GetAttribute(SplunkSourceTypeAttribute);
                    if (attribute != null)
                        m_sender.SourceType = attribute;

                    attribute = context.GetAttribute(SplunkVersionAttribute);
                    if (attribute != null)
                        m_sender.Version = attribute;

                    attribute = context.GetAttribute(SplunkPropertiesWrapperAttribute);
                    if (attribute != null)
                        m_sender.PropertiesWrapper = attribute;

                    attribute = context.GetAttribute(SplunkPropertiesWrapperExcludeAttribute);
                    // The value is a space-separated list: "a  b" becomes ["a", "b"], because
                    // RemoveEmptyEntries drops the empty entry between the two spaces.
                    if (attribute != null)
                        m_sender.PropertiesWrapperExclude = attribute.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    attribute = context.GetAttribute(SplunkExcludedPropertiesAttribute);
                    // Uses the same space-separated format as the wrapper-exclude list above.
                    if (attribute != null)
                        m_sender.ExcludedProperties = attribute.Split(new []{' '}, StringSplitOptions.RemoveEmptyEntries);

                    attribute = context.GetAttribute(SplunkEmbedJsonAlwaysAttribute);
                    // Set only when present, so otherwise the sender keeps its own default.
                    if (attribute != null)
                        m_sender.EmbedJsonAlways = bool.Parse(attribute);
                }
            }

            return this;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal touches the sender, and a second Dispose finds m_sender null
            // and skips this block.
            if (disposing && m_sender != null)
            {
                try
                {
                    // A shared sender is disposed only when this provider owns it under the flag;
                    // the field is cleared either way.
                    if (m_disposeSplunkSender)
                        m_sender.Dispose();
                    m_sender = null;
                }
                catch (Exception e)
                {
                    // A failure while disposing the sender is logged rather than rethrown, and
                    // because the null assignment sits after Dispose in the try, m_sender keeps
                    // its reference in that case.
                    TraceModules.System.TraceError(e.ToString());
                }
            }
            // Runs whether or not the sender block ran or threw.
            base.Dispose(disposing);
        }
    }
}
