/*
 * Converts strings into booleans, durations, SecureStrings and hex hashes, and converts
 * SecureString back to a string. Each method is an independent extension. The only shared state is
 * the precompiled duration regex that ToTimeSpan uses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Obrotro.Xaxd.Utils.Strings
{
    public static class StringExtensions
    {
        /// <summary>
        /// Matches a number with an optional decimal part and one unit suffix, with blanks allowed
        /// around both. For example, " 1.5 h " gives groups "1.5" and "h".
        /// </summary>
        private static readonly Regex TimeSpanPattern = new Regex(@"^\s*(\d+(?:\.\d+)?)\s*(ms|s|m|h|d)\s*$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// "true", "1", "yes", "y" and "on" (any case, surrounding blanks ignored) are true; anything else is false.
        /// </summary>
        public static bool ToBool(this string value)
        {
            // Null counts as false rather than throwing.
            if (value == null)
            {
                return false;
            }

            switch (value.Trim().ToLowerInvariant())
            {
                case "true":
                case "1":
                case "yes":
                case "y":
                case "on":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Converts "250ms", "30s", "5m", "2h", "1d" (or a plain TimeSpan such as "00:00:30") to a TimeSpan.
        /// Throws FormatException for anything else.
        /// </summary>
        public static TimeSpan ToTimeSpan(this string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            var match = TimeSpanPattern.Match(value);
            if (!match.Success)
            {
                // Text without a unit falls back to TimeSpan.Parse, which throws FormatException
                // when it cannot parse. So "00:00:30" gives 30 seconds, but a bare "30" parses as
                // 30 days.
                return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
            }

            var amount = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            // Units were matched without regard to case, so lowering the unit picks the branch.
            // For example, "2H" gives 2 hours.
            switch (match.Groups[2].Value.ToLowerInvariant())
            {
                case "ms": return TimeSpan.FromMilliseconds(amount);
                case "s": return TimeSpan.FromSeconds(amount);
                case "m": return TimeSpan.FromMinutes(amount);
                case "h": return TimeSpan.FromHours(amount);
                // Only "d" reaches the default, because the regex admits no other unit.
                default: return TimeSpan.FromDays(amount);
            }
        }

        public static SecureString ToSecureString(this string value)
        {
            // Null stays null. The result is made read-only, so it cannot be appended to or
            // changed.
            if (value == null)
            {
                return null;
            }

            var secure = new SecureString();
            foreach (var c in value)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToManagedString(this SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            var ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
                // Reads exactly Length characters from the unmanaged copy. The finally block
                // zeroes and frees that copy even when reading throws.
                return Marshal.PtrToStringUni(ptr, value.Length);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }
        }

        /// <summary>
        /// Replaces each "{name}" in the text with the value of that name in the parameters (names match without regard to case).
        /// </summary>
        public static string ReplaceTokens(this string value, IDictionary<string, string> parameters)
        {
            // Null text or null parameters return the value unchanged.
            if (value == null || parameters == null)
            {
                return value;
            }

            foreach (var parameter in parameters)
            {
                // Parameters are applied one after another in enumeration order, so a value that
                // contains another "{name}" token may be replaced by a later parameter. For
                // example, with {a} set to "{b}" and {b} set to "x", "{a}" ends as "x" when a
                // comes first.
                value = value.Replace("{" + parameter.Key + "}", parameter.Value, StringComparison.OrdinalIgnoreCase);
            }
            return value;
        }

        /// <summary>
        /// Lower-case hex SHA-1 of the UTF-8 text.
        /// </summary>
        public static string Sha1(this string value)
        {
            // Null is hashed as the empty string, so null and "" give the same 40-character
            // digest.
            var hash = SHA1.HashData(Encoding.UTF8.GetBytes(value ?? string.Empty));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
