using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Trace context (TC): the metadata that travels with a trace, held as CDF comment text in a
    /// StringBuilder. The text is a list of <c>key</c> or <c>key="value"</c> entries separated by
    /// ", " - the form <see cref="CommentMetadataParser"/> reads back. A double quote inside a value is
    /// written as \" (read back as a prime, or as a quote for keys starting with '@'). The first
    /// character of the builder is a marker and not part of the metadata (the pool hands out builders
    /// holding just that character). The caller's method, file and line are the keys ✹Method, ✹File
    /// and ✹Line.
    /// </summary>
    public class TraceContext : IEnumerable<KeyValuePair<string, string>>
    {
        /// <summary>Selects the constructors that start without caller information.</summary>
        public struct Empty
        {
        }

        internal const string MethodKey = "\u2739Method";
        internal const string FileKey = "\u2739File";
        internal const string LineKey = "\u2739Line";

        private const char Marker = '\0';

        private readonly StringBuilder m_builder;

        /// <summary>Free slot for whoever processes the context (the ILogger adapter marks handled contexts).</summary>
        public object Tag { get; set; }

        public TraceContext() : this(default(Empty))
        {
        }

        /// <summary>Starts with the given metadata text, e.g. "*Event, EventName=Throttling".</summary>
        public TraceContext(string metadata) : this(default(Empty), metadata)
        {
        }

        public TraceContext(Empty empty)
        {
            m_builder = new StringBuilder(TcPool.DefaultMinTcChars).Append(Marker);
        }

        public TraceContext(Empty empty, string metadata) : this(empty)
        {
            if (!string.IsNullOrEmpty(metadata))
            {
                m_builder.Append(metadata);
            }
        }

        public TraceContext(Empty empty, int capacity)
        {
            m_builder = new StringBuilder(Math.Max(capacity, 1)).Append(Marker);
        }

        /// <summary>Wraps a builder whose first character is the marker (as the pool makes them).</summary>
        public TraceContext(StringBuilder builder, int capacity)
        {
            m_builder = builder ?? throw new ArgumentNullException(nameof(builder));
            if (m_builder.Length == 0)
            {
                m_builder.Append(Marker);
            }
            m_builder.EnsureCapacity(capacity);
        }

        /// <summary>Records the caller's location; the compiler fills in the arguments.</summary>
        public TraceContext([CallerLineNumber] int line = 0, [CallerMemberName] string member = null, [CallerFilePath] string file = null)
            : this(default(Empty))
        {
            AddLocation(member, file, line);
        }

        /// <summary>A context holding the calling method's name.</summary>
        public static TraceContext Method([CallerMemberName] string member = null)
        {
            var tc = new TraceContext(default(Empty));
            if (member != null)
            {
                tc.AppendEntry(MethodKey, member);
            }
            return tc;
        }

        /// <summary>A context holding the caller's method, file and line.</summary>
        public static TraceContext New([CallerMemberName] string member = null, [CallerFilePath] string file = null, [CallerLineNumber] int line = 0)
        {
            return new TraceContext(line, member, file);
        }

        /// <summary>A context holding the caller's method, file and line.</summary>
        public static TraceContext Create([CallerMemberName] string member = null, [CallerFilePath] string file = null, [CallerLineNumber] int line = 0)
        {
            return new TraceContext(line, member, file);
        }

        public static explicit operator StringBuilder(TraceContext traceContext)
        {
            return traceContext.m_builder;
        }

        private void AddLocation(string member, string file, int line)
        {
            if (member != null)
                AppendEntry(MethodKey, member);
            if (file != null)
                AppendEntry(FileKey, file);
            if (line > 0)
                AppendEntry(LineKey, line.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Adds a key without a value. Throws if the key is already there.</summary>
        public TraceContext Add(string key)
        {
            CheckNewKey(key);
            AppendEntry(key, null);
            return this;
        }

        /// <summary>Adds a key and its value. Throws if the key is already there.</summary>
        public TraceContext Add(string key, string value)
        {
            CheckNewKey(key);
            AppendEntry(key, value);
            return this;
        }

        /// <summary>Adds every pair; a null value adds the key alone.</summary>
        public TraceContext Add(IEnumerable<KeyValuePair<string, object>> properties)
        {
            foreach (var property in properties)
            {
                Add(property.Key, property.Value?.ToString());
            }
            return this;
        }

        /// <summary>Reads a value (null when missing or given without value) or sets it, replacing an existing one.</summary>
        public string this[string key]
        {
            get
            {
                foreach (var item in ToMetadataList())
                {
                    if (string.Equals(item.Key, key, StringComparison.Ordinal))
                        return item.Value;
                }
                return null;
            }
            set
            {
                var list = ToMetadataList();
                int index = list.FindIndex(item => string.Equals(item.Key, key, StringComparison.Ordinal));
                if (index < 0)
                {
                    AppendEntry(key, value);
                    return;
                }
                list[index] = new KeyValuePair<string, string>(key, value);
                m_builder.Length = 1;
                foreach (var item in list)
                {
                    AppendEntry(item.Key, item.Value);
                }
            }
        }

        private void CheckNewKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("A trace context key must not be empty.", nameof(key));
            if (m_builder.Length > 1 && ContainsKey(key))
                throw new ArgumentException("The trace context already holds the key '" + key + "'.", nameof(key));
        }

        private bool ContainsKey(string key)
        {
            foreach (var item in ToMetadataList())
            {
                if (string.Equals(item.Key, key, StringComparison.Ordinal))
                    return true;
            }
            return false;
        }

        private void AppendEntry(string key, string value)
        {
            if (m_builder.Length > 1)
                m_builder.Append(", ");
            AppendToken(m_builder, key, false);
            if (value != null)
            {
                m_builder.Append('=');
                AppendToken(m_builder, value, true);
            }
        }

        /// <summary>
        /// Keys are written bare unless they hold a separator; values are always quoted. Inside the
        /// quotes a double quote becomes \".
        /// </summary>
        private static void AppendToken(StringBuilder builder, string token, bool quote)
        {
            if (!quote && token.IndexOfAny(s_separators) < 0)
            {
                builder.Append(token);
                return;
            }
            builder.Append('"');
            foreach (char ch in token)
            {
                if (ch == '"')
                    builder.Append('\\');
                builder.Append(ch);
            }
            builder.Append('"');
        }

        private static readonly char[] s_separators = { ' ', ',', '=', '"', '\u2033' };

        /// <summary>The metadata text, without the marker.</summary>
        public string InternalToString()
        {
            return m_builder.Length > 1 ? m_builder.ToString(1, m_builder.Length - 1) : string.Empty;
        }

        public override string ToString()
        {
            return InternalToString();
        }

        /// <summary>The metadata as the CDF comment field carries it: a '|' followed by the metadata.</summary>
        public string ToCdfMetadata()
        {
            return "|" + InternalToString();
        }

        /// <summary>
        /// Splits the caller's method, file and line out of the metadata and returns the rest
        /// (null when nothing else is there).
        /// </summary>
        public unsafe string Parse(out string method, out string file, out string line)
        {
            method = file = line = null;
            int length = m_builder.Length - 1;
            if (length < 1)
                return null;

            // One leading character stays in front of the text, so the parser's look-behind for an
            // escaping backslash never reads outside the buffer.
            char[] buffer = new char[length + 2];
            m_builder.CopyTo(0, buffer, 0, length + 1);
            buffer[0] = ' ';
            var parser = new CommentMetadataParser();
            fixed (char* pBuffer = buffer)
            {
                parser.Parse(pBuffer + 1, length);
            }
            method = parser.Method;
            file = parser.File;
            line = parser.Line;
            return parser.Comment;
        }

        /// <summary>The key/value pairs in the order they were added; a key given alone has a null value.</summary>
        public unsafe List<KeyValuePair<string, string>> ToMetadataList()
        {
            var result = new List<KeyValuePair<string, string>>();
            int length = m_builder.Length - 1;
            if (length < 1)
                return result;

            char[] buffer = new char[length + 2];
            m_builder.CopyTo(0, buffer, 0, length + 1);
            buffer[0] = ' ';
            var parser = new CommentMetadataParser();
            fixed (char* pBuffer = buffer)
            {
                parser.Parse(pBuffer + 1, result);
            }
            return result;
        }

        /// <summary>Calls the action for every key/value pair in order.</summary>
        public void EnumerateMetadata(Action<string, string> action)
        {
            foreach (var item in ToMetadataList())
            {
                action(item.Key, item.Value);
            }
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return ToMetadataList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Makes metadata text safe to print on one line: carriage return, line feed, tab and other
        /// control characters are written as escape sequences (\r, \n, \t, \uXXXX).
        /// </summary>
        public static string EscapeMetadata(string metadata)
        {
            if (string.IsNullOrEmpty(metadata))
                return metadata;

            int i = 0;
            while (i < metadata.Length && !char.IsControl(metadata[i]))
                i++;
            if (i == metadata.Length)
                return metadata;

            var builder = new StringBuilder(metadata.Length + 16).Append(metadata, 0, i);
            for (; i < metadata.Length; i++)
            {
                char ch = metadata[i];
                switch (ch)
                {
                    case '\r': builder.Append("\\r"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (char.IsControl(ch))
                            builder.Append("\\u").Append(((int)ch).ToString("x4", CultureInfo.InvariantCulture));
                        else
                            builder.Append(ch);
                        break;
                }
            }
            return builder.ToString();
        }
    }
}
