/*
 * Wraps one NLog event for the Splunk sender as a TC that is also an IEventTrace. It stamps the
 * UTC time and source when created, and it renders the message through a delegate on every read of
 * Message.
 */
using System;

namespace Obrotro.Diagnostics.Tracing.NLog
{
    internal class SplunkTC : TC, IEventTrace
    {
        private DateTime m_time;
        private string m_moduleName;
        private string m_method;
        private int m_line;
        private string m_file;

        private readonly Func<string> m_message;

        public SplunkTC(string source, Func<string> message) : base(new Empty())
        {
            Time = DateTime.UtcNow;
            Source = source;

            m_message = message;
        }

        public DateTime Time { get => m_time; set => m_time = value; }
        public string Source { get => m_moduleName; set => m_moduleName = value; }
        public string SourceType { get; set; }
        /// <summary>
        /// The event serves as its own trace context; assigning a different one throws.
        /// </summary>
        public TC TraceContext { get => this; set => throw new NotSupportedException("Use EventTrace class instead for external TC objects"); }
        public string TraceCategory { get; set; }
        public string Message => m_message();
        public string Version { get; set; }

        public string MethodName { get => m_method; set => m_method = value; }
        public string SourceFile { get => m_file; set => m_file = value; }
        public int LineNumber { get => m_line; set => m_line = value; }

        /// <summary>
        /// Environment, Geo and Product always return null here, and Component returns SourceType.
        /// </summary>
        public string Environment => null;
        public string Geo => null;
        public string Product => null;
        public string Component => SourceType;
    }
}
