/*
 * Turns a glob pattern into one anchored regular expression at construction, so each later match
 * is a single regex test. Options only switches on case-insensitive matching. Translate walks the
 * pattern once, left to right, emits regex text for each glob token and escapes everything else.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Obrotro.Xaxd.Utils.Minimatch
{
    /// <summary>Options of a <see cref="Minimatcher"/>.</summary>
    public class Options
    {
        /// <summary>Gets or sets whether letters match regardless of case.</summary>
        public bool IgnoreCase { get; set; }
    }

    /// <summary>
    /// A compiled glob pattern. "**" matches across '/', "*" and "?" stay within one path segment,
    /// "[...]" is a character class ("[!...]" negated) and "{a,b}" an alternation; the whole input
    /// must match.
    /// </summary>
    public class Minimatcher
    {
        private readonly Regex _regex;

        public Minimatcher(string pattern, Options options = null)
        {
            var regexOptions = RegexOptions.CultureInvariant | (options?.IgnoreCase == true ? RegexOptions.IgnoreCase : RegexOptions.None);
            // The ^ and $ anchors make the pattern cover the whole input. A null pattern is
            // treated as empty. An unclosed '{' leaves an open group, so the Regex constructor
            // throws ArgumentException here.
            _regex = new Regex("^" + Translate(pattern ?? string.Empty) + "$", regexOptions);
        }

        /// <summary>Whether the whole input matches the pattern.</summary>
        public bool IsMatch(string input) => input != null && _regex.IsMatch(input);

        private static string Translate(string pattern)
        {
            var sb = new StringBuilder();
            var braces = 0;
            for (var i = 0; i < pattern.Length; i++)
            {
                var c = pattern[i];
                switch (c)
                {
                    case '*' when i + 1 < pattern.Length && pattern[i + 1] == '*':
                        sb.Append(".*");
                        i++;
                        break;
                    // A single star or '?' excludes '/', so neither can cross a segment boundary.
                    case '*':
                        sb.Append("[^/]*");
                        break;
                    case '?':
                        sb.Append("[^/]");
                        break;
                    case '[':
                        var end = pattern.IndexOf(']', i + 1);
                        // An unclosed '[' is matched as a literal bracket.
                        if (end < 0)
                        {
                            sb.Append(@"\[");
                            break;
                        }
                        var set = pattern.Substring(i + 1, end - i - 1);
                        // The class body is escaped and a leading '!' turns into '^'. For example,
                        // "[!ab]" becomes [^ab]. Setting i to end then resumes after the ']'.
                        sb.Append('[').Append(set.StartsWith("!") ? "^" + Regex.Escape(set.Substring(1)) : Regex.Escape(set)).Append(']');
                        i = end;
                        break;
                    case '{':
                        // The counter lets braces nest. ',' and '}' are special only while it is
                        // above zero, so "{a,b}.txt" becomes (?:a|b)\.txt, while a stray '}' or
                        // ',' is escaped literally.
                        braces++;
                        sb.Append("(?:");
                        break;
                    case '}' when braces > 0:
                        braces--;
                        sb.Append(')');
                        break;
                    case ',' when braces > 0:
                        sb.Append('|');
                        break;
                    default:
                        // Every other character, '.' included, is escaped so that it matches only
                        // itself.
                        sb.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
