using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using Microsoft.Extensions.Logging;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Xaxd.Logging.Cdf
{
    /// <summary>
    /// One log event on its way to the CDF trace writers: the caller's trace context, the message
    /// template and its arguments, the writers of every registered provider, and what was captured on
    /// the logging thread (level, event id, exception, time, thread, processor, scopes). Enumerates
    /// the named template arguments as properties (after FormatMessage), plus the template itself
    /// under {OriginalFormat}.
    /// </summary>
    public sealed class CdfLoggerState : IEnumerable<KeyValuePair<string, object>>
    {
        private List<object> _scopes;
        private bool _formatted;

        /// <summary>Message (formatted once FormatMessage ran) and the named argument values.</summary>
        internal (string, List<KeyValuePair<string, object>>) Flv;

        private readonly string _template;

        public CdfLoggerState(TC tc, string format, params object[] args)
        {
            Tc = tc;
            _template = format;
            Args = args;
            Flv = (format, null);
        }

        public CdfLoggerState(TC tc, string message)
        {
            Tc = tc;
            _template = message;
            Flv = (message, null);
        }

        public CdfLoggerState(string message, IEnumerable<KeyValuePair<string, object>> values)
        {
            _template = message;
            Flv = (message, values == null ? null : new List<KeyValuePair<string, object>>(values));
            _formatted = true;
        }

        internal CdfLoggerState(string message, IEnumerable<KeyValuePair<string, object>> values, ITraceWriter writer)
            : this(message, values)
        {
            Writer0 = writer;
            _writerCount = 1;
        }

        public TC Tc { get; }

        public object[] Args { get; }

        internal TraceCategoryIds TraceCategoryId { get; private set; }

        internal EventId EventId { get; private set; }

        internal Exception Exception { get; private set; }

        internal DateTime Time { get; private set; }

        internal int ThreadId { get; private set; }

        internal int ProcessorNumber { get; private set; }

        #region Writers

        private int _writerCount;
        private KeyValuePair<string, ITraceWriter>[] _writers = Array.Empty<KeyValuePair<string, ITraceWriter>>();

        /// <summary>The writer of the first provider that handled the event.</summary>
        internal ITraceWriter Writer0 { get; private set; }

        /// <summary>The writers of the other providers, by module name.</summary>
        internal KeyValuePair<string, ITraceWriter>[] Writers => _writers;

        internal int WritersCount => Math.Max(0, _writerCount - 1);

        /// <summary>
        /// Adds the writer of one more provider. True while other registered providers have still
        /// to add theirs (the event is written once the last one did).
        /// </summary>
        internal bool AddWriter(ITraceWriter writer)
        {
            if (_writerCount == 0)
            {
                Writer0 = writer;
            }
            else
            {
                int index = _writerCount - 1;
                if (index == _writers.Length)
                    Array.Resize(ref _writers, Math.Max(4, _writers.Length * 2));
                _writers[index] = new KeyValuePair<string, ITraceWriter>(writer.ModuleName, writer);
            }
            _writerCount++;
            return _writerCount < CdfLogger2._providerCount;
        }

        #endregion

        /// <summary>Records what the writers need from the logging thread.</summary>
        internal void SaveState(TraceCategoryIds traceCategoryId, EventId eventId, Exception exception)
        {
            TraceCategoryId = traceCategoryId;
            EventId = eventId;
            Exception = exception;
            if (CdfLogger2._needTime)
                Time = DateTime.UtcNow;
            if (CdfLogger2._needThreadAndProcessor)
            {
                ThreadId = Environment.CurrentManagedThreadId;
                ProcessorNumber = Thread.GetCurrentProcessorId();
            }
        }

        /// <summary>Keeps the scopes active on the logging thread (outermost first).</summary>
        internal void SaveContext(IExternalScopeProvider scopeProvider)
        {
            var scopes = new List<object>();
            scopeProvider.ForEachScope((scope, list) => list.Add(scope), scopes);
            _scopes = scopes;
        }

        [ThreadStatic]
        private static List<IDisposable> t_restored;

        /// <summary>
        /// Makes the saved scopes the current ones on this (queue) thread, after closing those the
        /// previous event restored here.
        /// </summary>
        internal void RestoreContext(IExternalScopeProvider scopeProvider)
        {
            var restored = t_restored ??= new List<IDisposable>();
            for (int i = restored.Count - 1; i >= 0; i--)
                restored[i].Dispose();
            restored.Clear();
            if (_scopes == null)
                return;
            foreach (var scope in _scopes)
                restored.Add(scopeProvider.Push(scope));
        }

        /// <summary>
        /// Formats the template with the arguments: {Name}, {Name,alignment} and {Name:format}
        /// placeholders take the arguments in order ({0}-style ones take the argument they number),
        /// {{ and }} stand for braces. Each named placeholder becomes a property.
        /// </summary>
        internal void FormatMessage()
        {
            if (_formatted)
                return;
            _formatted = true;

            var values = new List<KeyValuePair<string, object>>();
            var args = Args ?? Array.Empty<object>();
            var template = _template ?? string.Empty;
            var sb = new StringBuilder(template.Length + 32);
            int next = 0;
            for (int i = 0; i < template.Length; i++)
            {
                char ch = template[i];
                if (ch == '{' && i + 1 < template.Length && template[i + 1] == '{' || ch == '}' && i + 1 < template.Length && template[i + 1] == '}')
                {
                    sb.Append(ch);
                    i++;
                    continue;
                }
                int end = ch == '{' ? template.IndexOf('}', i + 1) : -1;
                if (end < 0)
                {
                    sb.Append(ch);
                    continue;
                }

                string hole = template.Substring(i + 1, end - i - 1);
                int split = hole.IndexOfAny(s_holeSeparators);
                string name = split < 0 ? hole : hole.Substring(0, split);
                int index = int.TryParse(name, NumberStyles.None, CultureInfo.InvariantCulture, out int ordinal) ? ordinal : next;
                next++;
                object value = index < args.Length ? args[index] : null;
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0" + (split < 0 ? string.Empty : hole.Substring(split)) + "}", value);
                values.Add(new KeyValuePair<string, object>(name, value));
                i = end;
            }
            Flv = (sb.ToString(), values);
        }

        /// <summary>The formatting CdfLogger1 asks for; the same as FormatMessage.</summary>
        internal void FormatMessage1()
        {
            FormatMessage();
        }

        private static readonly char[] s_holeSeparators = { ',', ':' };

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            if (Flv.Item2 != null)
            {
                foreach (var value in Flv.Item2)
                    yield return value;
            }
            yield return new KeyValuePair<string, object>(CdfLogger.OriginalFormat, _template);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString()
        {
            return Flv.Item1;
        }
    }
}
