using System.Collections;
using System.Collections.Generic;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// The key/value pairs of a trace record's comment, in order; a key given without value has a
    /// null value.
    /// </summary>
    public sealed class TraceContextMetadata : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> m_items;

        public TraceContextMetadata()
        {
            m_items = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Parses a comment. With <paramref name="hasMarker"/> the comment's first character is the
        /// '|' marker of CDF metadata and is skipped.
        /// </summary>
        public TraceContextMetadata(string comment, bool hasMarker)
        {
            if (hasMarker && !string.IsNullOrEmpty(comment))
                comment = comment.Substring(1);
            m_items = new TraceContext(default(TraceContext.Empty), comment).ToMetadataList();
        }

        public int Count => m_items.Count;

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => m_items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
