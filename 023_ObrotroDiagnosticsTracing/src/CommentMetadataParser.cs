using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Obrotro.Diagnostics.Tracing
{
#pragma warning disable 1591
    /// <summary>
    /// Mutable struct that keeps parse state between calls. Copying it copies the cursor and flags,
    /// and the Method, File, Line and Comment results are filled only by the length-taking Parse.
    /// </summary>
    [CLSCompliant(false)]
    public struct CommentMetadataParser
    {
        /// <summary>
        /// The terminator the scanner stops on, and also what it writes into the caller's buffer to
        /// end each token in place.
        /// </summary>
        private const Char CharZero = unchecked((Char)0);

        unsafe private Char* m_pCurrent;

        unsafe private Char* m_pToken;

        private Char m_quoteChar;

        private Boolean m_atEqual;

        private char m_inQuote;

        private Boolean m_needsQuotes;

        private Boolean m_atEqualWithComma;

        internal String m_method;

        internal String m_file;

        internal String m_line;

        internal String m_comment;


        public String Method
        {
            get
            {
                return m_method;
            }
        }

        public String File
        {
            get
            {
                return m_file;
            }
        }

        public String Line
        {
            get
            {
                return m_line;
            }
        }

        public String Comment
        {
            get
            {
                return m_comment;
            }
        }

        // This API requires that the specified character buffer be null-terminated
        unsafe public void Parse(Char* pMetadata, Action<String, String> action)
        {
            m_pCurrent = pMetadata;

            // Each token is cut in place by writing a terminator into the caller's buffer, so the
            // metadata buffer is altered after parsing.
            while (NextToken2(true))
            {
                if (m_atEqual)
                {
                    var key = new String(m_pToken);
                    // A comma after the equals sign means the key was given with an empty value,
                    // so null is reported and the next token is read as a new key.
                    if (m_atEqualWithComma)
                    {
                        action(key, null);
                    }
                    else if (NextToken2(false))
                    {
                        action(key, new String(m_pToken));
                    }
                    else
                    {
                        // A key followed by '=' with nothing after it ends the input, so the last
                        // key is reported with null and parsing stops.
                        action(key, null);
                        return;
                    }
                }
                else
                {
                    action(new String(m_pToken), null);
                }

                // continue in a state where we are not atEqual and not atEqualWithComma...
                // intentionally not setting these "reset flags" in NextToken -
                m_atEqualWithComma = false;
                // Resets the substitute used for unescaped quotes. NextToken2 switches it to '"'
                // only for a key that starts with '@'.
                m_quoteChar        = '′';
            }
        }

        unsafe public void Parse(char* pMetadata, List<KeyValuePair<string, string>> list)
        {
            m_pCurrent = pMetadata;

            while (NextToken2(true))
            {
                if (m_atEqual)
                {
                    var key = new String(m_pToken);
                    if (m_atEqualWithComma)
                    {
                        list.Add(new KeyValuePair<string, string>(key, null));
                    }
                    else if (NextToken2(false))
                    {
                        list.Add(new KeyValuePair<string, string>(key, new string(m_pToken)));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>(key, null));
                        return;
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>(new string(m_pToken), null));
                }
                // continue in a state where we are not atEqual and not atEqualWithComma...
                // intentionally not setting these "reset flags" in NextToken -
                m_atEqualWithComma = false;
                m_quoteChar        = '′';
            }
        }

        unsafe public void Parse(char* pMetadata, Dictionary<string, string> dictionary)
        {
            m_pCurrent = pMetadata;

            while (NextToken2(true))
            {
                if (m_atEqual)
                {
                    var key = new String(m_pToken);
                    if (m_atEqualWithComma)
                    {
                        dictionary[key] = null;
                    }
                    else if (NextToken2(false))
                    {
                        dictionary[key] = new string(m_pToken);
                    }
                    else
                    {
                        dictionary[key] = null;
                        return;
                    }
                }
                else
                {
                    dictionary[new string(m_pToken)] = null;
                }
                // continue in a state where we are not atEqual and not atEqualWithComma...
                // intentionally not setting these "reset flags" in NextToken -
                m_atEqualWithComma = false;
                m_quoteChar        = '′';
            }
        }

        // This API requires that the specified character buffer be null-terminated
        unsafe public void Parse(Char* pNullTerminatedMetadataString, Int32 charLengthExcludingNullTerminator)
        {
            if (charLengthExcludingNullTerminator < 1)
            {
                return;
            }

            // ensure that the specified string is null-terminated...
            pNullTerminatedMetadataString[charLengthExcludingNullTerminator] = CharZero;

            // initialize...
            m_pCurrent = pNullTerminatedMetadataString;

            // No token, no metadata
            if (!NextToken())
            {
                return;
            }

            // The maximum size of the comment - we'll pick up the size of the string
            //                                  if it's encoded with doubled-quotes for a quote
            Char* pResult = stackalloc Char[charLengthExcludingNullTerminator * 2 + 4];
            // Preserve beginning of the comment string
            Char* pResultTmp = pResult;
            // Whether the result ends in <COMMA SP> that must be chopped
            Boolean trailingSeparator = true;

            // Here, we'll start scrubbing the message looking for certain unqouted
            // or quoted strings that should NOT be in the message (currently we're
            // filtering out [Method="XXXXX", File="XXXXX" and Line="XXXX"]
            do
            {
                if (m_atEqual)
                {
                    if (m_atEqualWithComma)
                    {
                        if (*m_pToken != '\u2739')
                        {
                            pResultTmp = CopyToken(pResultTmp);
                            *pResultTmp++ = '=';
                            *pResultTmp++ = ',';
                            *pResultTmp++ = ' ';
                        }
                    }
                    else
                    {
                        if (*m_pToken == '\u2739')
                        {
                            // The match requires the terminator right after the name, so a longer
                            // key that only begins with this name is not taken.
                            if (m_pToken[1] == 'M' &&
                                m_pToken[2] == 'e' &&
                                m_pToken[3] == 't' &&
                                m_pToken[4] == 'h' &&
                                m_pToken[5] == 'o' &&
                                m_pToken[6] == 'd' &&
                                m_pToken[7] == CharZero)
                            {
                                if (!NextToken())
                                {
                                    // No value for the METHOD, so we can stop
                                    break;
                                }
                                m_method = new String(m_pToken);
                                m_atEqualWithComma = false;
                                // continue jumps to the do-while condition, which reads the next
                                // token. The Method key and its value are kept out of the comment.
                                continue;
                            }
                            else if (m_pToken[1] == 'F' &&
                                     m_pToken[2] == 'i' &&
                                     m_pToken[3] == 'l' &&
                                     m_pToken[4] == 'e' &&
                                     m_pToken[5] == CharZero)
                            {
                                if (!NextToken())
                                {
                                    // No value for the FILE, so we can stop
                                    break;
                                }
                                m_file = new String(m_pToken);
                                m_atEqualWithComma = false;
                                continue;
                            }
                            else if (m_pToken[1] == 'L' &&
                                     m_pToken[2] == 'i' &&
                                     m_pToken[3] == 'n' &&
                                     m_pToken[4] == 'e' &&
                                     m_pToken[5] == CharZero)
                            {
                                if (!NextToken())
                                {
                                    // No value for the LINE, so we can stop
                                    break;
                                }
                                m_line = new String(m_pToken);
                                m_atEqualWithComma = false;
                                continue;
                            }
                        }
                        pResultTmp    = CopyToken(pResultTmp);
                        *pResultTmp++ = '=';

                        // A trailing key= with no value ends the output with '=', so the usual
                        // comma-space chop must not run.
                        if (!NextToken())
                        {
                            // the result ends with the '=' - nothing to chop
                            trailingSeparator = false;
                            break;
                        }

                        pResultTmp    = CopyToken(pResultTmp);
                        *pResultTmp++ = ',';
                        *pResultTmp++ = ' ';
                    }
                }
                else
                {
                    pResultTmp    = CopyToken(pResultTmp);
                    *pResultTmp++ = ',';
                    *pResultTmp++ = ' ';
                }

                // continue in a state where we are not atEqual and not atEqualWithComma...
                // intentionally not setting these "reset flags" in NextToken -
                m_atEqualWithComma = false;
            }
            while (NextToken());

            // Every kept token leaves ", " behind, so two chars are backed off the end. If nothing
            // was kept, pResultTmp falls below pResult and no Comment is set.
            if (trailingSeparator)
            {
                // chop the trailing <COMMA SP>
                pResultTmp -= 2;
            }

            if (pResultTmp > pResult)
            {
                m_comment = new String(pResult, 0, (Int32)(pResultTmp - pResult));
            }
        }

        // This API requires that the specified character buffer be null-terminated
        unsafe private Boolean NextToken()
        {
            Char quote;
            if ((quote = *m_pCurrent) == CharZero)
            {
                return false;
            }

            // cancel the current token
            m_pToken = null;

            while (true)
            {
                if ('\u2033' == quote)
                {
                    if (m_inQuote == quote)
                    {
                        m_inQuote = CharZero;
                        if (m_pToken == null)
                        {
                            m_pToken = m_pCurrent;
                        }
                        break;
                    }
                    else if (m_inQuote == CharZero)
                    {
                        m_inQuote = quote;
                        if (m_pToken != null)
                        {
                            break;
                        }
                        m_pToken = m_pCurrent + 1;
                    }
                }
                else if ('"' == quote)
                {
                    // If the preceding character is an escape character, do not consider this the special char
                    // otherwise, continue to validate whether to "toggle" the m_inQuote state
                    if (*(m_pCurrent - 1) != '\\')
                    {
                        if (m_inQuote == quote)
                        {
                            m_inQuote = CharZero;
                            if (m_pToken == null)
                            {
                                m_pToken = m_pCurrent;
                            }
                            break;
                        }
                        else if (m_inQuote == CharZero)
                        {
                            m_inQuote = quote;
                            if (m_pToken != null)
                            {
                                break;
                            }
                            m_pToken = m_pCurrent + 1;
                        }
                    }
                }
                else if (' ' == quote || ',' == quote || '=' == quote)
                {
                    if ((m_pToken != null) && (m_inQuote == CharZero))
                    {
                        break;
                    }
                    // Set when a separator appears inside a quoted token, so CopyToken re-wraps
                    // that token in quotes and the comma and space are not taken as delimiters
                    // when it is read again.
                    m_needsQuotes = true;
                }
                else if (m_pToken == null)
                {
                    // this is part of a token...
                    m_pToken = m_pCurrent;
                }

                if ((quote = *++m_pCurrent) == CharZero)
                {
                    // Input ended mid-token. An unclosed quote leaves m_inQuote set for later
                    // calls.
                    return m_pToken != null;
                }
            }

            // found an entire token
            // turn the quote-char into a NULL terminator so the token is now just a NULL-terminated string in the source metadata buffer...
            *m_pCurrent = CharZero;
            // is this marked to be Real-Word = Real-Value
            m_atEqual = '=' == quote;

            // unwind any whitespace or comma adding precision to our level of detection
            while ((quote = *++m_pCurrent) != CharZero)
            {
                if ('=' == quote)
                {
                    m_atEqual = true;
                    continue;
                }
                else if (' ' == quote)
                {
                    // white space is ignored
                    continue;
                }
                else if (',' == quote)
                {
                    m_atEqualWithComma = true;
                    continue;
                }

                // exit the loop - this may be null-terminator
                break;
            }

            return m_pToken != null;
        }

        // copy the current token into the specified output buffer
        unsafe private Char* CopyToken(Char* pTarget)
        {
            if (m_needsQuotes)
            {
                // When there is a value containing a non-alphanumeric value, we will encode with quotes
                Char* pCurrent = m_pToken;
                *pTarget++    = '\u2033';
                while (*pCurrent != CharZero)
                {
                    *pTarget++ = *pCurrent++;
                }
                *pTarget++    = '\u2033';
                m_needsQuotes = false;
            }
            else
            {
                // Otherwise, there is no need to encode with quotes
                Char* pCurrent = m_pToken;
                while (*pCurrent != CharZero)
                {
                    *pTarget++ = *pCurrent++;
                }
            }

            return pTarget;
        }

        // This API requires that the specified character buffer be null-terminated
        unsafe private Boolean NextToken2(Boolean isKey)
        {
            Char tmpQuote;
            if ((tmpQuote = *m_pCurrent) == CharZero)
            {
                return false;
            }

            // cancel the current token
            m_pToken = null;

            Char* pEscape = null;
            Char  quote   = tmpQuote;
            Boolean atEnd = false;
            while (true)
            {
                if ('\u2033' == quote)
                {
                    if (m_inQuote == CharZero)
                    {
                        // Enter QUOTE mode
                        m_inQuote = quote;
                        if (m_pToken != null)
                        {
                            break;
                        }
                        m_pToken = m_pCurrent + 1;
                        // A key beginning with '@' turns escaped \" inside its value back into a
                        // plain '"'. For other keys, the reset at the end of each Parse loop
                        // decides what replaces them.
                        if (isKey && *m_pToken == '@')
                        {
                            m_quoteChar = '"';
                        }
                    }
                    else if (m_inQuote == quote)
                    {
                        // Exit QUOTE mode
                        m_inQuote = CharZero;
                        if (m_pToken == null)
                        {
                            m_pToken = m_pCurrent;
                        }
                        break;
                    }
                }
                else if ('"' == quote)
                {
                    // Escaped quotes do not toggle quote mode. Only the first one is recorded, and
                    // the whole token is unescaped afterwards.
                    if (*(m_pCurrent - 1) == '\\')
                    {
                        // Remember where the first escaped quote is
                        if (pEscape == null)
                        {
                            pEscape = m_pCurrent - 1;
                        }
                    }
                    else
                    {
                        if (m_inQuote == CharZero)
                        {
                            // Enter QUOTE mode
                            m_inQuote = quote;
                            if (m_pToken != null)
                            {
                                break;
                            }
                            m_pToken = m_pCurrent + 1;
                            if (isKey && *m_pToken == '@')
                            {
                                m_quoteChar = '"';
                            }
                        }
                        else if (m_inQuote == quote)
                        {
                            // Exit QUOTE mode
                            m_inQuote = CharZero;
                            if (m_pToken == null)
                            {
                                m_pToken = m_pCurrent;
                            }
                            break;
                        }
                    }
                }
                else if (' ' == quote || ',' == quote || '=' == quote)
                {
                    if ((m_pToken != null) && (m_inQuote == CharZero))
                    {
                        break;
                    }
                }
                else if (m_pToken == null)
                {
                    // this is part of a token...
                    m_pToken = m_pCurrent;
                    if (isKey && *m_pToken == '@')
                    {
                        m_quoteChar = '"';
                    }
                }

                if ((quote = *++m_pCurrent) == CharZero)
                {
                    atEnd = true;
                    break;
                }
            }

            if (!atEnd)
            {
                // found an entire token
                // turn the quote-char into a NULL terminator so the token is now just a NULL-terminated string in the source metadata buffer...
                *m_pCurrent = CharZero;
                // is this marked to be Real-Word = Real-Value
                m_atEqual = '=' == quote;

                // unwind any whitespace or comma adding precision to our level of detection
                while ((quote = *++m_pCurrent) != CharZero)
                {
                    if ('=' == quote)
                    {
                        m_atEqual = true;
                        continue;
                    }
                    else if (' ' == quote)
                    {
                        // white space is ignored
                        continue;
                    }
                    else if (',' == quote)
                    {
                        m_atEqualWithComma = true;
                        continue;
                    }

                    // exit the loop - this may be null-terminator
                    break;
                }
            }

            // Compacts the token in place from the first backslash: each \" pair becomes
            // m_quoteChar and the rest shift left. For example, a\"b becomes a plus m_quoteChar
            // plus b, and the terminator moves back one place.
            if (pEscape != null)
            {
                Char* pUnEscape = pEscape;
                Char* pNextEscape = pUnEscape;
                if (*pUnEscape != CharZero)
                {
                    while(true)
                    {
                        pNextEscape++;
                        if (*pNextEscape == CharZero)
                        {
                            break;
                        }
                        else if (*pUnEscape == '\\' && *pNextEscape == '"')
                        {
                            *pEscape++ = m_quoteChar == CharZero ? '′' : m_quoteChar;
                            pUnEscape += 2;
                            pNextEscape++;
                            if (*pNextEscape == CharZero)
                            {
                                break;
                            }
                        }
                        else
                        {
                            *pEscape++ = *pUnEscape++;
                        }
                    }
                    *pEscape++ = *pUnEscape;
                    *pEscape   = CharZero;
                }
            }
            return m_pToken != null;
        }
    }
#pragma warning restore 1591
}
