using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace Obrotro.Xaxd.Utils.Windows
{
    public static class VirtualSidExtensions
    {
        /// <summary>
        /// The virtual account SID of a name, as Windows forms service SIDs: "S-1-5-80-" and the
        /// SHA-1 of the name's UTF-16LE text read as five 32-bit sub-authorities. Callers pass the
        /// name upper-cased.
        /// </summary>
        public static SecurityIdentifier ToVirtualSid(this string name)
        {
            byte[] hash = SHA1.HashData(Encoding.Unicode.GetBytes(name));
            var sid = new StringBuilder("S-1-5-80");
            for (int i = 0; i < 5; i++)
            {
                sid.Append('-').Append(System.BitConverter.ToUInt32(hash, i * 4));
            }

            return new SecurityIdentifier(sid.ToString());
        }
    }
}
