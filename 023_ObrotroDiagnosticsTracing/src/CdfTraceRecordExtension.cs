using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Extension class for ICdfTraceRecord interface.
    /// </summary>
    [SuppressMessage("Maintainability", "CA1506:Avoidclassesw too much coupling", Justification = "Optimization")]
    public static class CdfTraceRecordExtension
    {
        /// <summary>
        /// Extension method for ICdfTraceRecord interface that parses the metadata
        /// held in the comment field of a trace.
        /// </summary>
        /// <param name="cdfTraceRecord">A trace.</param>
        /// <returns> A List of KeyValues where the Key represents the parameter name and the Value contains the parameter value. </returns>
        public static unsafe List<KeyValuePair<string, string>> ToMetadataList(this ICdfTraceRecord cdfTraceRecord)
        {
            // Unlike the dictionary overloads, the list keeps entries in parse order and can hold
            // the same key more than once.
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            var parser = new CommentMetadataParser();
            // Fixing a null string yields a null pointer, which the check below turns into an
            // empty list.
            fixed (char* pCom = cdfTraceRecord.Comment)
            {
                //
                // The Comment string is zero-terminated. Skip the first '|' character and parse into the result list.
                //
                if (pCom != null && *pCom != '\0')
                {
                    // Parsing starts one character in, so the comment's first character is never
                    // part of a key or value.
                    parser.Parse(pCom + 1, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Extension method for ICdfTraceRecord interface that parses the metadata
        /// held in the comment field of a trace.
        /// </summary>
        /// <param name="cdfTraceRecord">The CDF trace record whose comment field contains the metadata.</param>
        /// <returns>A dictionary containing the metadata.</returns>
        public static unsafe Dictionary<string, string> ToMetadataDictionary(this ICdfTraceRecord cdfTraceRecord)
        {
            // Ordinal comparison keeps keys that differ only in case apart.
            Dictionary<string, string> result = new Dictionary<string, string>(System.StringComparer.Ordinal);

            var parser = new CommentMetadataParser();
            // Here the comment is parsed from its first character, and a null comment reaches
            // Parse as a null pointer.
            fixed (char* pCom = cdfTraceRecord.Comment)
            {
                //
                // The Comment string is zero-terminated. Parse the string into the result map.
                //
                parser.Parse(pCom, result);
            }

            return result;
        }

        /// <summary>
        /// Extension method for ICdfTraceRecord interface that parses the metadata
        /// held in the comment field of a trace.
        /// </summary>
        /// <param name="cdfTraceRecord">The CDF trace record whose comment field contains the metadata.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>A dictionary containing the metadata.</returns>
        public static unsafe Dictionary<string, string> ToMetadataDictionary(this ICdfTraceRecord cdfTraceRecord, IEqualityComparer<string> comparer)
        {
            // The comparer decides which keys count as equal; a null comparer makes Dictionary use
            // its default comparer.
            Dictionary<string, string> result = new Dictionary<string, string>(comparer);

            var parser = new CommentMetadataParser();
            fixed (char* pCom = cdfTraceRecord.Comment)
            {
                //
                // The Comment string is zero-terminated. Parse the string into the result map.
                //
                parser.Parse(pCom, result);
            }

            return result;
        }
    }
}
