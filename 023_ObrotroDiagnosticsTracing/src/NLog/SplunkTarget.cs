/*
 * An NLog target that forwards each log event to a Splunk sender. On initialization it keeps the
 * configured layout for the message text, replaces it with a SplunkLayout that collects
 * properties, validates the required settings and sets up the sender. Each write wraps the event
 * and its collected properties in a SplunkTC for the sender. CloseTarget restores the configured
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NLog;
using NLog.Common;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace Obrotro.Diagnostics.Tracing.NLog
{
    [Target("Obrotro.Diagnostics.Tracing.NLog.SplunkTarget")]
    public sealed class SplunkTarget : TargetWithLayout
    {
        internal const string MetadataProperties = "_calculatedProperties";

        private SplunkSender _splunkSender;
        private Layout _originalLayout;

        [RequiredParameter]
        public Uri ServerUrl { get; set; }

        [RequiredParameter]
        public string Token { get; set; }

        [RequiredParameter]
        public string Source { get; set; }

        [RequiredParameter]
        public string SourceType { get; set; }

        [RequiredParameter]
        public string Version { get; set; }

        public string Host { get; set; }

        public bool EmbedJsonAlways { get; set; } = true;

        protected override void InitializeTarget()
        {
            // Saved before the swap because this layout later renders each message.
            _originalLayout = Layout;
            Layout = new SplunkLayout();

            base.InitializeTarget();

            // A null or empty required setting aborts initialization with
            // NLogConfigurationException. ServerUrl passes only if its authority is non-empty.
            if (string.IsNullOrEmpty(ServerUrl?.Authority)) throw new NLogConfigurationException("SplunkHttpEventCollector ServerUrl is not set!");
            if (string.IsNullOrEmpty(Token)) throw new NLogConfigurationException("SplunkHttpEventCollector Token is not set!");
            if (string.IsNullOrEmpty(Source)) throw new NLogConfigurationException("SplunkHttpEventCollector Source is not set!");
            if (string.IsNullOrEmpty(SourceType)) throw new NLogConfigurationException("SplunkHttpEventCollector SourceType is not set!");
            if (string.IsNullOrEmpty(Version)) throw new NLogConfigurationException("SplunkHttpEventCollector Version is not set!");
            // Without a configured Host, the machine name is used.
            if (string.IsNullOrEmpty(Host)) Host = System.Environment.MachineName;

            // The sender is obtained from GetInstance with the token and URL. It then receives the
            // source type, version, host, wrapper name, excluded names and JSON setting.
            _splunkSender = SplunkSender.GetInstance(Token, ServerUrl);
            _splunkSender.SourceType = SourceType;
            _splunkSender.Version = Version;
            _splunkSender.Host = Host;
            _splunkSender.PropertiesWrapper = "Properties";
            _splunkSender.PropertiesWrapperExclude = new []{ "Level", "Logger", "TraceCategory" };
            _splunkSender.EmbedJsonAlways = EmbedJsonAlways;
        }

        protected override void FlushAsync(AsyncContinuation asyncContinuation)
        {
            // Nothing is flushed if no sender was created; completion is reported without an error
            // either way.
            _splunkSender?.Flush();
            asyncContinuation(null);
        }

        protected override void Write(LogEventInfo logEvent)
        {
            InternalWrite(logEvent);
        }

        protected override void WriteAsyncThreadSafe(IList<AsyncLogEventInfo> logEvents)
        {
            int l = logEvents.Count;

            // Every event is sent before any continuation is called; continuations then run in
            // batch order.
            for (int i = 0; i < l; i++)
            {
                InternalWrite(logEvents[i].LogEvent);
            }

            for (int i = 0; i < l; i++)
            {
                logEvents[i].Continuation(null);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void InternalWrite(LogEventInfo logEvent)
        {
            // The dictionary is built here only when it is missing, so the cast below has
            // something to read. Values captured when the event was logged are left as they are.
            if (!logEvent.Properties.ContainsKey(MetadataProperties))
            {
                Layout.Precalculate(logEvent);
            }

            // Level and Logger are added first, then every collected entry, through the TC's Add
            // methods. The message lambda holds the saved layout and the event and renders only
            // when Message is read.
            _splunkSender.Send(new SplunkTC(Source, () => RenderLogEvent(_originalLayout, logEvent))
            {
                { "Level", logEvent.Level.Name },
                { "Logger", logEvent.LoggerName },
                (IEnumerable<KeyValuePair<string, object>>) logEvent.Properties[MetadataProperties]
            });
        }

        protected override void CloseTarget()
        {
            // Restoring first means a later InitializeTarget captures the configured layout again,
            // not the SplunkLayout.
            Layout = _originalLayout;
            base.CloseTarget();
        }
    }
}
