/*
 * Converts between a host GUID and the virtual computer SID string, and tests SIDs for that form.
 * ToSid splits the GUID's byte array into four 32-bit words; TryGetGuid parses them back, so
 * ToGuid(ToSid(g)) returns g.
 */
using System;
using System.Globalization;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.Utilities.Sids
{
    /// <summary>
    /// The SID of a machine that has no directory account: "S-1-5-1000-a-b-c-d", where a..d are
    /// the host id GUID's 16 bytes read as four 32-bit sub-authorities.
    /// </summary>
    public static class ComputerAccountVirtualSid
    {
        private const string Prefix = "S-1-5-1000-";

        public static string ToSid(Guid vdaHostId)
        {
            var bytes = vdaHostId.ToByteArray();
            var parts = new string[4];
            for (int i = 0; i < 4; i++)
            {
                // Bytes come in Guid.ToByteArray order and are read with the machine's endianness;
                // Guid.Empty gives "S-1-5-1000-0-0-0-0".
                parts[i] = BitConverter.ToUInt32(bytes, i * 4).ToString(CultureInfo.InvariantCulture);
            }
            return Prefix + string.Join("-", parts);
        }

        /// <summary>Throws ArgumentException when the SID is not a virtual computer SID.</summary>
        public static Guid ToGuid(string sid)
        {
            return TryGetGuid(sid, out var guid) ? guid : throw new ArgumentException("Not a virtual computer SID: " + sid, nameof(sid));
        }

        public static bool IsVirtualComputerSid(SecurityIdentifier sid)
        {
            return sid != null && TryGetGuid(sid.Value, out _);
        }

        private static bool TryGetGuid(string sid, out Guid guid)
        {
            guid = Guid.Empty;
            // The prefix is matched ignoring case, so a lowercase "s-1-5-1000-" is accepted.
            if (sid == null || !sid.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var parts = sid.Substring(Prefix.Length).Split('-');
            if (parts.Length != 4)
            {
                return false;
            }
            var bytes = new byte[16];
            for (int i = 0; i < 4; i++)
            {
                // NumberStyles.None rejects signs, spaces and empty parts, and values above
                // uint.MaxValue fail, so any such part returns false.
                if (!uint.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out var word))
                {
                    return false;
                }
                BitConverter.GetBytes(word).CopyTo(bytes, i * 4);
            }
            // GetBytes uses the same endianness that ToUInt32 used, so these bytes rebuild the
            // original GUID.
            guid = new Guid(bytes);
            return true;
        }
    }
}
