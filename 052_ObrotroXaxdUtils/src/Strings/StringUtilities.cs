/*
 * Matches whole strings against simple '*' and '?' wildcards. It escapes the pattern, turns those
 * two characters back into regex wildcards, anchors the result and builds it in a pooled
 * StringBuilder.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Obrotro.Xaxd.Utils.Objectpool;

namespace Obrotro.Xaxd.Utils.Strings
{
    public static class StringUtilities
    {
        /// <summary>
        /// Matches the whole input against a pattern where '*' is any run of characters and '?' is exactly one.
        /// </summary>
        public static bool WildcardMatch(string input, string wildcard, bool caseSensitive = true)
        {
            if (input == null || wildcard == null)
            {
                return false;
            }

            // Escaping first makes every other character literal. For example, "a*.txt" becomes
            // a.*\.txt.
            string regexMatch = Regex.Escape(wildcard)
                .Replace(@"\*", ".*", System.StringComparison.Ordinal)
                .Replace(@"\?", ".", System.StringComparison.Ordinal);

            StringBuilder pattern = StringBuilderPool.Allocate();
            try
            {
                pattern.AppendFormat(CultureInfo.InvariantCulture, "^{0}$", regexMatch);
                // Singleline lets '*' and '?' match newlines too. The finally block returns the
                // builder to the pool whether or not matching throws.
                return Regex.IsMatch(input, pattern.ToString(), (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase) | RegexOptions.Singleline);
            }
            finally
            {
                StringBuilderPool.Free(pattern);
            }
        }
    }
}
