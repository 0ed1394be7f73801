/*
 * Wraps one NLog event for the Grafana Loki sender as a TC that is also an IEventTrace. It records
 * the UTC time and source name at construction. The message comes from a delegate run each time
 * Message is read, so rendering waits until the sender asks for it. The deployment labels are
 * plain settable properties, while SourceType and Version throw NotSupportedException on any get
 * or set.
 */
using System;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Diagnostics.Tracing.NLog
{
    internal class GrafanaLokiTC : TC, IEventTrace
    {
        private DateTime m_time;
        private string m_moduleName;
        private string m_method;
        private int m_line;
        private string m_file;

        private readonly Func<string> m_message;

        public GrafanaLokiTC(string source, Func<string> message) : base(new Empty())
        {
            Time = DateTime.UtcNow;
            Source = source;

            m_message = message;
        }

        public DateTime Time { get => m_time; set => m_time = value; }
        public string Source { get => m_moduleName; set => m_moduleName = value; }
        public string Environment { get; set; }
        public string Geo { get; set; }
        public string Product { get; set; }
        public string Component { get; set; }
        /// <summary>
        /// The event is its own trace context; assigning another context throws.
        /// </summary>
        public TC TraceContext { get => this; set => throw new NotSupportedException("Use GrafanaLokiTrace class instead for external TC objects");  }
        public string TraceCategory { get; set; }
        public string Message => m_message();

        public string MethodName { get => m_method; set => m_method = value; }
        public string SourceFile { get => m_file; set => m_file = value; }
        public int LineNumber { get => m_line; set => m_line = value; }

        public string SourceType { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Version { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }
}
