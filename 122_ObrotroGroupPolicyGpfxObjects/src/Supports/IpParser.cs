/*
 * Turns a textual address range into inclusive start and end byte arrays. ParseIpRange tries the
 * forms in this order: a CIDR suffix "/n" (IPv4 or IPv6), other text containing ':' as a single
 * IPv6 address, "a-b" as an IPv4 span, and finally a single IPv4 address that may use '*' octets.
 * The CIDR path goes through MinValue and MaxValue, which both delegate to Mask to keep the prefix
 * bits and clear or set the rest. Bad input raises ArgumentException with a localized message, or
 * whatever IPAddress.Parse or int.Parse raise.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
using System.Globalization;

namespace Obrotro.GroupPolicy.GpfxObjects.Supports
{
    internal static class IpParser
    {
        /// <summary>
        /// Copies the first wholeBytes bytes unchanged, rewrites the next byte through maskMiddle
        /// and sets every later byte to fill. For a 4-byte address with wholeBytes 2, bytes 0 and 1
        /// are kept, byte 2 is masked and byte 3 becomes fill.
        /// </summary>
        static byte[] Mask(byte[] address, int wholeBytes, Func<byte, int> maskMiddle, byte fill)
        {
            Log.Tracer.TraceEntry(new TC(21, "Mask", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{wholeBytes}");
            byte[] ret = new byte[address.Length];
            Array.Copy(address, ret, wholeBytes);
            // A prefix that covers every byte (/32 for IPv4, /128 for IPv6) returns the plain
            // copy, because there is no partial byte to mask.
            if (wholeBytes >= ret.Length)
            {
            
                Log.Tracer.TraceExit(new TC(28, "Mask", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{ret.Length}");
				return ret;
            }

            ret[wholeBytes] = (byte)maskMiddle(address[wholeBytes]);
            for (var i = wholeBytes + 1; i < ret.Length; ++i)
			{
                ret[i] = fill;
			}

            Log.Tracer.TraceExit(new TC(38, "Mask", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), "Done");
            return ret; 
        }

		/// <summary>
		/// Yields 4 bytes for IPv4 text and 16 for IPv6, which sets how many bytes Mask processes.
		/// </summary>
		static byte[] ToBytes(string address)
		{
			return IPAddress.Parse(address).GetAddressBytes();
		}

        static byte[] MinValue(byte[] address, int mask)
        {
			return Mask(address, mask / 8, b => b & 255 << (8 - ( mask % 8)), 0);
        }
		
		static byte[] MaxValue(byte[] address, int mask)
        {
			return Mask(address, mask / 8, b => b | 255 >> ( mask % 8), 255);
        }

        private static void ValidateIPv4(string ip, bool allowWildcard)
        {
            Log.Tracer.TraceEntry(new TC(70, "ValidateIPv4", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{ip} {allowWildcard}");
            var pattern = allowWildcard 
                ? @"^([0-9]{1,3}|\*)\.([0-9]{1,3}|\*)\.([0-9]{1,3}|\*)\.([0-9]{1,3}|\*)$"
                : @"^([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})$";
            if (!Regex.IsMatch(ip, pattern))
            {
                throw new ArgumentException(Resources.Utilities.ClientIPErrorInvalid);
            }
        }

        internal static void ParseIpRange(string range, out byte[] start, out byte[] end)
        {
			Log.Tracer.TraceEntry(new TC(90, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), range);
            // Null or empty input is refused before any parsing.
            if (string.IsNullOrEmpty(range))
            {
                throw new ArgumentException(Resources.Utilities.ClientIPErrorEmptyString);
            }

            var pos = range.IndexOf('/');
            if (pos != -1)
            {
                // Everything after the first '/' must be an integer; "/x" makes int.Parse throw
                // FormatException.
                var mask = int.Parse(range.Substring(pos + 1), CultureInfo.CurrentCulture);
				start = ToBytes(range.Substring(0, pos));
				start = MinValue(start, mask);
				// end is built from the already masked start, so host bits in the input (the .77
				// in the example above) never reach either bound.
				end = MaxValue(start, mask);													
				Log.Tracer.TraceEntry(new TC(104, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{pos}");
                return;	
            }

			// This check comes after the '/' test, so IPv6 CIDR still takes the mask path. A plain
			// IPv6 address becomes a one-address range and never reaches the '-' or wildcard
			// handling.
			if (range.Contains(':'))
			{
				start = ToBytes(range);
                end = start;
                Log.Tracer.TraceEntry(new TC(113, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"Range: '{range}' is IPv6");				
				return;
			}
			
            // Only the first '-' splits the text; both halves must be plain IPv4 without
            // wildcards.
            pos = range.IndexOf('-');
            if (pos != -1)
            {
                var s = range.Substring(0, pos);
                var e = range.Substring(pos + 1);

                ValidateIPv4(s, false);
                ValidateIPv4(e, false);

                start = ToBytes(s);
                end = ToBytes(e);

                for (var i = 0; i < 4; ++i)
                {
                    if (start[i] > end[i])
                    {
                        Log.Tracer.TraceError(new TC(136, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{start[i]} > {end[i]}");
                        throw new ArgumentException(Resources.Utilities.ClientIPErrorBadRange);
                    }
                    if (start[i] < end[i])
                        break;
                }

                for (var i = 0; i < 3; ++i)
                {
                    if (start[i] < end[i])
                    {
                        Log.Tracer.TraceError(new TC(149, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{start[i]} < {end[i]}");
                        throw new ArgumentException(Resources.Utilities.ClientIPWarning);
                    }
                }

                Log.Tracer.TraceExit(new TC(154, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), $"{pos}");
                return;
            }

            // validate ip while allowing '*'
            ValidateIPv4(range, true);

            if (range.Contains('*'))
            {
                // catch malformed wildcard ranges like "0.0.*.255",
                // where a digit follows a wildcard
                if (range.SkipWhile(c => c != '*').Any(char.IsDigit))
                {
                    // this should throw an exception
                    IPAddress.Parse(range);
                }

                // otherwise, convert '*' to 0 for the lower bound and 255 for the upper and parse
                start = ToBytes(range.Replace('*', '0'));
                end = ToBytes(range.Replace("*", "255"));
                Log.Tracer.TraceExit(new TC(169, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), "wildcard");
            }
            else
            {
                // no wildcards, just IPAddress.Parse
                start = ToBytes(range);
                // A single address gives start and end as the same array instance.
                end = start;
                Log.Tracer.TraceExit(new TC(176, "ParseIpRange", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\IpParser.cs"), "IPv4");
            }
        }
    }
}
