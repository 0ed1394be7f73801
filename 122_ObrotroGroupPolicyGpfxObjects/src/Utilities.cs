using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// @brief Contains @ref GpfxObjectManager "SDK" code for handling the utilities.
    public static class Utilities
    {
        /// <summary>
        /// Constant string for valid special characters in a client name
        /// </summary>
        public const string ValidCharacters = "~!@#$%^&=+-_{}`\'*?";

        // Older copies of AssignmentData.ValidateClientName, IpParser.ParseIpRange and GpfxLoader.GetGpfx*/GetResources, which are built.
#if UTILITIES_OLD_COPIES
        /// <summary>
        /// Checks a client name for invalid characters.
        /// </summary>
        /// <param name="clientName">Client name to check.</param>
        /// <returns>A bool indicating whether the client name is valid.</returns>
        public static bool ValidateClientName(string clientName)
        {
            Log.Tracer.TraceEntry(new TC(), clientName);

            // No blank client names
            if (string.IsNullOrEmpty(clientName))
            {
#pragma warning disable 1591
                // Empty names throw instead of returning false, so callers must catch this
                // exception.
                throw new InvalidOperationException(Resources.Utilities.ClientNameErrorEmptyName);
#pragma warning restore 1591
            }

            // additional characters valid for the current language
            string langValidChars = Resources.Utilities.ClientNameValidCharacters;
            // Letters and digits in any script pass. Any other character must be in
            // ValidCharacters or in the localized extra set.
            if (!clientName.Where(c => !char.IsLetterOrDigit(c))
              .Where(c => ValidCharacters.IndexOf(c) == -1)
              .Where(c => langValidChars.IndexOf(c) == -1).Any())
            {
                return true;
            }
            else
            {
                Log.Tracer.TraceError(new TC(), "invalid client name");
#pragma warning disable 1591
                throw new InvalidOperationException(Resources.Utilities.ClientNameErrorInvalidName);
#pragma warning restore 1591
            }
        }

        /// <summary>
        /// Keeps the first wholeBytes bytes, applies maskMiddle to the next byte and sets every
        /// later byte to fill. This yields the lowest or highest address in a prefix.
        /// </summary>
        private static byte[] Mask(byte[] address, int wholeBytes, Func<byte, int> maskMiddle, byte fill)
        {
            Log.Tracer.TraceEntry(new TC(), $"{wholeBytes}");

            // copy all the existing bytes
            byte[] result = new byte[address.Length];
            // The result starts zeroed, so the bytes after wholeBytes are either overwritten below
            // or left at zero.
            Array.Copy(address, result, wholeBytes);

            // no masking needed if specified address ends on byte boundary
            if (wholeBytes >= result.Length)
            {
                Log.Tracer.TraceExit(new TC(), $"{result.Length}");
                return result;
            }

            // mask middle byte
            result[wholeBytes] = (byte)maskMiddle(address[wholeBytes]);

            // fill remainder of address with 'fill'
            for (int i = wholeBytes + 1; i < result.Length; i++)
                result[i] = fill;

            Log.Tracer.TraceExit(new TC(), "Done");

            return result;
        }

        private static byte[] ToBytes(string address)
        {
            return IPAddress.Parse(address).GetAddressBytes();
        }

        private static byte[] MinValue(byte[] address, int mask)
        {
            return Mask(address, mask / 8, b => b & (255 << (8 - (mask % 8))), 0);
        }

        private static byte[] MaxValue(byte[] address, int mask)
        {
            // For the same /20, the third byte becomes 32 | 0x0F = 47 and the remaining byte
            // becomes 255, giving 10.1.47.255.
            return Mask(address, mask / 8, b => b | (255 >> (mask % 8)), 255);
        }

        private static void ValidateIPv4(string ip, bool allowWildcard)
        {
            Log.Tracer.TraceEntry(new TC(), ip);

            string pattern;
            if (allowWildcard)
                pattern = @"^([0-9]{1,3}|\*)\.([0-9]{1,3}|\*)\.([0-9]{1,3}|\*)\.([0-9]{1,3}|\*)$";
            else
                pattern = @"^([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})\.([0-9]{1,3})$";

            // The regex checks shape only, so an octet such as 300 passes here and is rejected
            // later by IPAddress.Parse.
            if (!Regex.IsMatch(ip, pattern))
#pragma warning disable 1591
                throw new ArgumentException(Resources.Utilities.ClientIPErrorInvalid);
#pragma warning restore 1591
        }

        /// <summary>
        /// Parse an IP address range in a supported format
        /// </summary>
        /// <param name="range">
        /// 'range' must be in one of these supported formats for IPv4 or IPv6 client addresses
        /// - 10.0.0.0/24 : network address and mask in CIDR notation (IPv4 or IPv6)
        /// - 10.0.0.*    : client IPs between 10.0.0.0 and 10.0.0.255 (IPv4 only)
        /// - 10.0.0.0-10.0.0.255  : Client IPs between 10.0.0.0 and 10.0.0.255. May differ in exactly one octet (IPv4 only)
        /// - 10.0.0.0    : Single Windows client IPv4 address
        /// - ::FFFF:0:0/96       : Equivalent to 10.0.0.0/24
        /// - ::FFFF:0A00:0000-::FFFF:0A00:00FF : Equivalent to the previous respectively (IPv6 wrapped IPv4)
        /// - ::FFFF:0A00:0000    : Single Windows client IPv6 address
        /// - 1080::8:800:200C:4171 : Single Non-Windows client IPv6 address 
        /// </param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public static void ParseIpRange(string range, out byte[] start, out byte[] end)
        {
            Log.Tracer.TraceEntry(new TC(), range);

            if (string.IsNullOrEmpty(range))
            {
#pragma warning disable 1591
                throw new ArgumentException(Resources.Utilities.ClientIPErrorEmptyString);
#pragma warning restore 1591
            }

            int pos = range.IndexOf('/');
            if (pos != -1)
            {
                // CIDR range -- 10.0.0.0/16
                int mask = Int32.Parse(range.Substring(pos + 1), System.Globalization.CultureInfo.CurrentCulture);
                start = ToBytes(range.Substring(0, pos));
                start = MinValue(start, mask);
                // This is computed from the already-minimised start; only the host bits differ, so
                // the result is the same.
                end = MaxValue(start, mask);
                Log.Tracer.TraceEntry(new TC(), $"{pos}");
                return;
            }

            // IPv6-only
            if (range.Contains(':'))
            {
                start = ToBytes(range);
                end = start;
                Log.Tracer.TraceEntry(new TC(), "Range: '" + range + "' is IPv6");
                return;
            }

            // explicit range -- 10.0.0.0-10.0.0.255
            pos = range.IndexOf('-');
            if (pos != -1)
            {
                string s = range.Substring(0, pos);
                string e = range.Substring(pos + 1);
                ValidateIPv4(s, false);
                ValidateIPv4(e, false);
                start = ToBytes(s);
                end = ToBytes(e);

                // The ends are compared byte by byte until they first differ; a start greater than
                // the end at that point is a bad range.
                for (int i = 0; i < 4; ++i)
                {
                    if (start[i] > end[i])
                    {
                        Log.Tracer.TraceError(new TC(), $"{start[i]} > {end[i]}");
#pragma warning disable 1591
                        throw new ArgumentException(Resources.Utilities.ClientIPErrorBadRange);
#pragma warning restore 1591
                    }
                    if (start[i] < end[i])
                        break;
                }

                // only the last octet may differ within the range
                for (int i = 0; i < 3; ++i)
                {
                    if (start[i] < end[i])
                    {
                        Log.Tracer.TraceError(new TC(), $"{start[i]} < {end[i]}");
#pragma warning disable 1591
                        throw new ArgumentException(Resources.Utilities.ClientIPWarning);
#pragma warning restore 1591
                    }
                }
                Log.Tracer.TraceExit(new TC(), $"{pos}");
                return;
            }

            // this'll validate that it's IPv4.  IPv6 are validated by the .NET function
            ValidateIPv4(range, true);

            // wildcards -- 10.0.*.*
            if (range.Contains('*'))
            {
                // check if it's mulformed IP with * in the middle -- 10.0.*3.*4. Not supported by GPF8.2
                // We only support 10.0.* or 10.* or * mulformation pattern
                if (range.SkipWhile(c => c != '*').Any(char.IsDigit))
                {
                    // This would throw FormatException
                    IPAddress.Parse(range);
                }

                start = ToBytes(range.Replace('*', '0'));
                end = ToBytes(range.Replace("*", "255"));
                Log.Tracer.TraceExit(new TC(), "wildcard");
                return;
            }

            // IPv4 only
            start = ToBytes(range);
            end = start;
            Log.Tracer.TraceExit(new TC(), "IPv4");
        }

        /// <summary>
        /// Gets the GPFX nodes (settings and enums) using the xml provided
        /// </summary>
        /// <param name="gpfxStream"></param>
        /// <param name="settings"></param>
        /// <param name="enumNodes"></param>
        private static void GetGpfxNode(Stream gpfxStream, ICollection<XElement> settings, ICollection<XElement> enumNodes)
        {
            Log.Tracer.TraceEntry(new TC(), "GetGpfxNode");
            // Disposing the reader also closes the resource stream passed in.
            using (StreamReader streamReader = new StreamReader(gpfxStream))
            {
                StringBuilder gpfxContent = new StringBuilder();
                using (StringWriter dest = new StringWriter(gpfxContent))
                {
                    string str;
                    while ((str = streamReader.ReadLine()) != null)
                    {
                        // Lines with "using namespace" and bare default-namespace lines are
                        // dropped, and an inline default namespace is removed. This keeps elements
                        // unqualified so the XPath names below match.
                        if (!str.Contains("using namespace") && str.Trim() != "xmlns=\"Framework.xsd\"")
                        {
                            if (str.Trim().Contains("xmlns=\"Framework.xsd\""))
                            {
                                str = str.Replace("xmlns=\"Framework.xsd\"", "");
                            }
                            dest.WriteLine(str);
                        }
                    }
                }

                using (StringReader reader = new StringReader(gpfxContent.ToString()))
                {
                    XDocument xdoc = XDocument.Load(reader);
                    // Results are appended, so several embedded files add to the same lists.
                    xdoc.XPathSelectElements("//enumerationType").ToList().ForEach(enumNodes.Add);
                    xdoc.XPathSelectElements("//administratorSettingType").ToList().ForEach(settings.Add);

                    Log.Tracer.TraceExit(new TC(), "Done");
                }
            }

        }

        /// <summary>
        /// Gets all the GPFX nodes (settings and enums) using the manifest resource stream
        /// </summary>
        /// <returns></returns>
        public static Tuple<List<XElement>, List<XElement>> GetGpfxNodes()
        {
            Log.Tracer.TraceEntry(new TC(), "GetGpfxNodes");
            var me = Assembly.GetExecutingAssembly();
            List<XElement> settings = new List<XElement>();
            List<XElement> enumNodes = new List<XElement>();

            foreach (string res in me.GetManifestResourceNames())
            {
                // Every embedded resource ending in .gpfx is loaded, in manifest order.
                if (res.EndsWith(".gpfx", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    GetGpfxNode(me.GetManifestResourceStream(res), settings, enumNodes);
                }
            }
            Log.Tracer.TraceExit(new TC(), $"{settings.Count} {enumNodes.Count}");
            return new Tuple<List<XElement>, List<XElement>>(settings, enumNodes);

        }

        /// <summary>
        /// Returns the GPFX setting and enum types exported by this assembly
        /// </summary>
        /// <returns></returns>
        public static Tuple<List<Type>, List<Type>> GetGpfxTypes()
        {
            Log.Tracer.TraceEntry(new TC(), "GetGpfxTypes");
            var settings = new List<Type>();
            var enums = new List<Type>();

            foreach (var t in Assembly.GetExecutingAssembly().GetExportedTypes())
            {
                var attribs = (DescriptionAttribute[])t.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attribs.Length == 0)
                    continue;

                var description = attribs[0].Description;

                // Only the first DescriptionAttribute is checked. A type may be both a setting and
                // an enum.
                if (!string.IsNullOrEmpty(description) && description == "ObrotroGpfxSetting")
                {
                    settings.Add(t);
                }

                if (t.IsEnum && description != "IsState")
                    enums.Add(t);
            }
            Log.Tracer.TraceExit(new TC(), $"{settings.Count} {enums.Count}");
            return new Tuple<List<Type>, List<Type>>(settings, enums);
        }

        /// <summary>
        /// Returns a list of ResourceManager. This list contains one member for each N resources file present in this assembly.
        /// Useful to get strings in multiple languages
        /// </summary>
        /// <returns></returns>
        public static List<ResourceManager> GetResources()
        {
            Log.Tracer.TraceEntry(new TC(), "GetResources");
            var me = Assembly.GetExecutingAssembly();

            // Removing the ".resources" suffix gives the base name that ResourceManager expects.
            return (from r in me.GetManifestResourceNames() where r.EndsWith(".resources", StringComparison.InvariantCultureIgnoreCase) == true select new ResourceManager(r.Remove(r.Length - ".resources".Length), me)).ToList();
        }
#endif

        /// <summary>
        /// Checks whether a string looks like a JSON array
        /// </summary>
        /// <param name="value">The string to check</param>
        /// <returns></returns>
        internal static bool IsJsonArray(string value)
        {
            string trimmed = value?.Trim();
            // Only the brackets are checked; the content is not parsed as JSON.
            return !string.IsNullOrEmpty(trimmed) && trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }
    }
}
