using System;
using System.Globalization;
using System.Security;
using System.Text;

namespace Obrotro.Fma.Sdk.Dal
{
    // Containing class marked public to prevent ILRepack stumbling on its public static member functions.
    public static class Util
    {
        /// <summary>Perform the substitution of '&', '<', and '>' substrings, which would otherwise confuse an XML parser.</summary>
        /// <param name="xml"> The input text or nested XML fragment, perhaps containing "&", "&lt;", or "&gt;" substrings.</param>
        /// <returns> "XML-Safe" version of parameter (i.e. substring substitutions applied).</returns>
        public static String XmlEscape(String xml)
        {
            if (xml != null)
                return SecurityElement.Escape(xml);

            return String.Empty;
        } // end Util.XmlEscape()

        // Always emit strings using InvariantCulture, never local/UI.
        internal static String Format(String fmt, params Object[] args)
        {
            // Uses the invariant culture, so output does not depend on the machine's locale.
            return String.Format(CultureInfo.InvariantCulture, fmt, args);
        }

        /// <summary>Convert from PowerShell wildcards to SQL's LIKE/PATINDEX wildcards.</summary>
        /// <param name="psForm">String consisting of text and wildcards, as per PowerShell pattern (ref: https://technet.microsoft.com/en-us/library/jj556307.aspx). </param>
        /// <returns>String consisting of text and wildcards, as per pattern accepted by SQL LIKE and PATINDEX (ref: https://msdn.microsoft.com/en-us/library/ms179859.aspx).</returns>
        /// <remarks>
        /// Translation details:
        /// - Text without wildcards is unaltered, e.g. "Hello" -> "Hello".
        /// - Uni-PowerShell [ ] text-ranges are same in SQL.
        /// - Uni-PowerShell % and _ literals in text should be escaped with []: "%" -> "[%]",   "_" -> "[_]"
        /// - Uni-PowerShell asterisk acts as all-zero/multi-char wildcard: "*" -> "%".
        /// - Uni-PowerShell question-mark acts as single-char wildcard: "?" -> "_".
        /// - SQL wildcards are "%", "_" and  "[" text-ranges "]".
        /// - Uni-PowerShell escape char is back-quote, e.g. "`*" -> "*", and "``" -> "`".
        /// - Error if a back-quote appears within a range, if a back-quote ends the input, or if a range is not closed.
        /// </remarks>
        public static String XlatToSQLWildcards(String psForm)
        {
            // Scans once with two states: the character after a back-quote, and inside a [...]
            // range.
            bool bInEscape = false;
            // No wildcard-quotes found.
            bool bSqlInRange = false; // No text-ranges found yet.

            var sbSQLWildcardForm = new StringBuilder();
            foreach (Char c in psForm)
            {
                if (bInEscape)
                {
                    // Top-level (outside-of-range) input has a back-quote escape-char preceding it, i.e. "`".
                    switch (c)
                    {
                        case '[':
                        case '%':
                        case '_':
                            // Escape pattern-match characters recognized by the SQL engine.
                            sbSQLWildcardForm.Append("[" + c + "]");
                            break;
                        default:
                            sbSQLWildcardForm.Append(c);
                            break;
                    }
                    bInEscape = false;
                }
                else
                {
                    if (bSqlInRange)
                    {
                        // Inside a range characters pass through untouched, so a back-quote there
                        // is rejected because it cannot be translated.
                        if (c == '`')
                            throw new DalUnsupportedWildcardException(psForm);
                        sbSQLWildcardForm.Append(c);
                        if (c == ']')
                            bSqlInRange = false;
                        continue;
                    }
                    switch (c)
                    {
                        case '`':
                            // Back-quote escape tells next char to skip wildcard translation, e.g. "`*" -> "*"
                            bInEscape = true;
                            break;
                        // Outside of text-range, bracket indicates a text-range, e.g. "[A-Z]".
                        case '[':
                            // Not in-escape, but got opening '[' so enter "text-range" state.
                            bSqlInRange = true;
                            sbSQLWildcardForm.Append(c);
                            break;
                        case '*':
                            // Not in-escape, but got PowerShell '*', so adding SQL's '%' wildcard.
                            sbSQLWildcardForm.Append('%');
                            break;
                        case '?':
                            sbSQLWildcardForm.Append('_');
                            break;
                        // Escape pattern-match characters recognized by the SQL engine.
                        case '%':
                            sbSQLWildcardForm.Append("[" + "%" + "]");
                            break;
                        case '_':
                            sbSQLWildcardForm.Append("[" + "_" + "]");
                            break;
                        default:
                            sbSQLWildcardForm.Append(c);
                            break;
                    }
                }
            } // end ForEach
            // detection of wildcard-quotes
            if (!(bInEscape || bSqlInRange))
                return sbSQLWildcardForm.ToString();

            // Throw to indicate back-quote out-of-pair, or mismatched '[' and ']' !
            throw new DalUnsupportedWildcardException(psForm);
        } // end Util.XlatToSQLWildcards

        /// <summary>Convert from SQL's LIKE/PATINDEX wildcards to PowerShell wildcards</summary>
        /// <param name="sqlForm">String consisting of text and wildcards, as per pattern accepted by SQL LIKE and PATINDEX (ref: https://msdn.microsoft.com/en-us/library/ms179859.aspx).</param>
        /// <returns>String consisting of text and wildcards, as per PowerShell pattern (ref: https://technet.microsoft.com/en-us/library/jj556307.aspx). </returns>
        /// <remarks>
        /// Translation details:
        /// - SQL wildcards are "%", "_" and  "[" text-ranges "]".
        /// - Text without wildcards is unaltered: "Hello" -> "Hello".
        /// - SQL '%' becomes PowerShell '*', SQL '_' becomes PowerShell '?'.
        /// - Literal '*', '?' and '`' are escaped with a back-quote.
        /// - Ranges of two or more characters are kept; one-character ranges "[[]", "[%]" and "[_]" become literals.
        /// - An unclosed range is copied back unaltered.
        /// </remarks>
        public static String XlatToPSWildcards(String sqlForm)
        {
            // Place processed data in output string.
            StringBuilder sbPsSafe = new StringBuilder();
            // Not null means the scan is inside a range; it collects the characters between the
            // brackets.
            StringBuilder sbPsRangeBuild = null;
            foreach (Char c in sqlForm)
            {
                if (sbPsRangeBuild != null)
                {
                    // In SQL text-range.
                    if (c == ']')
                    {
                        // End-of-range.
                        if (sbPsRangeBuild.Length > 1)
                        {
                            // Range of 2-or-more characters also serves to escape range character(s).
                            sbPsSafe.Append('[');
                            sbPsSafe.Append(sbPsRangeBuild);
                            sbPsSafe.Append(']');
                        }
                        else
                        {
                            // Range of zero or one characters needs PowerShell escape procedure.
                            switch (sbPsRangeBuild.Length)
                            {
                                case 1:
                                    switch (sbPsRangeBuild[0])
                                    {
                                        case '[':
                                            sbPsSafe.Append("`[");
                                            break;
                                        // "[%]" was a literal percent in SQL, and PowerShell
                                        // treats % as plain text, e.g. "[%]" -> "%".
                                        case '%':  // Not in-PowerShell-range rule, otherwise SQL % would become PS `%
                                            sbPsSafe.Append('%');
                                            break;
                                        case '_':  // Not in-PowerShell-range rule, otherwise SQL _ would become PS `_
                                            sbPsSafe.Append('_');
                                            break;
                                        default:  // 1-item range, but not a character needing special escape so copy range enclosed chars.
                                            sbPsSafe.Append('[');
                                            sbPsSafe.Append(sbPsRangeBuild);
                                            sbPsSafe.Append(']');
                                            break;
                                    }
                                    break;
                                case 0:
                                    // Range of zero-length requires special PowerShell range of [nothing]
                                    sbPsSafe.Append("[]");
                                    break;
                                default:
                                    break;
                            }
                        } // end else (range of zero or one characters needs PowerShell escape procedure)
                        // Turn-off in-range flag.
                        sbPsRangeBuild = null;
                    }
                    else
                    {
                        sbPsRangeBuild.Append(c); // collect range characters
                    }// end else (in-range will append this character later)
                } // end If(sbPsRangeBuild != null)
                else
                {
                    // Out-of-SQL-text-range.
                    switch (c)
                    {
                        case '[':
                            // Signal "in-text-range" string-builder to fill remaining buffer with within-brackets characters.
                            sbPsRangeBuild = new StringBuilder();
                            break;
                        case '%':
                            sbPsSafe.Append('*');
                            break;
                        case '_':
                            sbPsSafe.Append('?');
                            break;
                        // Literal results of conversions above - need to escape
                        case '*':
                            sbPsSafe.Append("`*");
                            break;
                        case '?':
                            sbPsSafe.Append("`?");
                            break;
                        case '`':
                            sbPsSafe.Append("``");
                            break;
                        default:
                            sbPsSafe.Append(c);
                            break;
                    }
                } // end else (out-of-range will append this character first)
            } // end ForEach
            // An unclosed range is written back with its "[", e.g. "x[ab" -> "x[ab".
            if (sbPsRangeBuild != null)
            {
                // Bracket without matching bracket !
                // Restore unhandled chars to string.
                sbPsSafe.Append('[');
                sbPsSafe.Append(sbPsRangeBuild);
            }
            return sbPsSafe.ToString();
        } // end Util.XlatToPSWildcards
    } // end class Util
}
