/*
 * An NLog target that passes each log event to a Grafana Loki sender. InitializeTarget keeps the
 * configured layout for rendering message text, puts a GrafanaLokiLayout in its place to collect
 * properties, checks the required settings and sets up the sender. Each write builds a
 * GrafanaLokiTC from the event and its collected properties and hands it to the sender.
 * CloseTarget puts the configured layout back.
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
    [Target("Obrotro.Diagnostics.Tracing.NLog.GrafanaLokiTarget")]
    public sealed class GrafanaLokiTarget : TargetWithLayout
    {
        internal const string MetadataProperties = "_calculatedProperties";

        private GrafanaLokiSender _sender;
        private Layout _originalLayout;

        [RequiredParameter]
        public Uri ServerUrl { get; set; }

        [RequiredParameter]
        public string TenantId { get; set; }

        [RequiredParameter]
        public string Token { get; set; }

        [RequiredParameter]
        public string Source { get; set; }

        [RequiredParameter]
        public string Environment { get; set; }

        [RequiredParameter]
        public string Geo { get; set; }

        [RequiredParameter]
        public string Product { get; set; }

        [RequiredParameter]
        public string Component { get; set; }

        public string Host { get; set; }

        public bool EmbedJsonAlways { get; set; } = true;

        protected override void InitializeTarget()
        {
            // The configured layout is saved before being replaced because it is what later
            // renders the message text.
            _originalLayout = Layout;
            Layout = new GrafanaLokiLayout();

            base.InitializeTarget();

            // Any required setting that is null or empty stops initialization with
            // NLogConfigurationException. For ServerUrl, the URI's authority must be non-empty.
            if (string.IsNullOrEmpty(ServerUrl?.Authority)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector ServerUrl is not set!");
            if (string.IsNullOrEmpty(TenantId)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector TenantId is not set!");
            if (string.IsNullOrEmpty(Token)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector Token is not set!");
            if (string.IsNullOrEmpty(Source)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector Source is not set!");
            if (string.IsNullOrEmpty(Environment)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector Environment is not set!");
            if (string.IsNullOrEmpty(Geo)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector Geo is not set!");
            if (string.IsNullOrEmpty(Product)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector Product is not set!");
            if (string.IsNullOrEmpty(Component)) throw new NLogConfigurationException("GrafanaLokiHttpEventCollector Component is not set!");
            // Host is optional and falls back to the machine name. System is written out because
            // this class's Environment property hides System.Environment.
            if (string.IsNullOrEmpty(Host)) Host = System.Environment.MachineName;

            // The sender comes from GetInstance with the labels, tenant, token and URL. It is then
            // given the host, the wrapper name "Properties", the three names excluded from that
            // wrapper, and the JSON setting.
            _sender = GrafanaLokiSender.GetInstance(Environment, Geo, Product, Component, TenantId, Token, ServerUrl);
            _sender.Host = Host;
            _sender.PropertiesWrapper = "Properties";
            _sender.PropertiesWrapperExclude = new []{ "Level", "Logger", "TraceCategory" };
            _sender.EmbedJsonAlways = EmbedJsonAlways;
        }

        protected override void FlushAsync(AsyncContinuation asyncContinuation)
        {
            // Flush is skipped if initialization never created a sender; completion is reported
            // with no error either way.
            _sender?.Flush();
            asyncContinuation(null);
        }

        protected override void Write(LogEventInfo logEvent)
        {
            InternalWrite(logEvent);
        }

        protected override void WriteAsyncThreadSafe(IList<AsyncLogEventInfo> logEvents)
        {
            int l = logEvents.Count;

            // The whole batch is sent first, and only then are the continuations signaled, in the
            // same order.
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
            // Properties are collected here only if nothing did so earlier, so the lookup below
            // finds the dictionary. An event that was already precalculated keeps the values
            // captured when it was logged.
            if (!logEvent.Properties.ContainsKey(MetadataProperties))
            {
                Layout.Precalculate(logEvent);
            }

            // The collection initializer calls the TC's Add methods: Level and Logger first, then
            // every collected entry. The lambda captures the saved layout and the event, so the
            // text is rendered only when the sender reads Message.
            _sender.Send(new GrafanaLokiTC(Source, () => RenderLogEvent(_originalLayout, logEvent))
            {
                { "Level", logEvent.Level.Name },
                { "Logger", logEvent.LoggerName },
                (IEnumerable<KeyValuePair<string, object>>) logEvent.Properties[MetadataProperties]
            });
        }

        protected override void CloseTarget()
        {
            // The configured layout is restored before closing, so a later InitializeTarget saves
            // it again rather than saving the GrafanaLokiLayout as the original.
            Layout = _originalLayout;
            base.CloseTarget();
        }
    }
}
