/*
 * Specialises the pinned, wiped buffer to characters and converts between it and SecureString.
 * FromSecureString copies the secret through a temporary unmanaged copy, which is zeroed and freed
 * even if the copy fails. AsSecureString builds a new SecureString on every read.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Obrotro.Xaxd.Utils.SecretBuffer
{
    /// <summary>
    /// A pinned char buffer for a secret string; disposing wipes it.
    /// </summary>
    public sealed class SecretStringBuffer : SecretBuffer<char>
    {
        public SecretStringBuffer(int length) : base(length)
        {
        }

        public SecretStringBuffer(char[] data) : base(data)
        {
        }

        public static SecretStringBuffer FromSecureString(SecureString secureString)
        {
            if (secureString == null)
            {
                throw new ArgumentNullException(nameof(secureString));
            }

            // The buffer is sized and pinned before the secret is unprotected, so the characters
            // land directly in pinned memory.
            var result = new SecretStringBuffer(secureString.Length);
            var ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                // Copies exactly Length characters from the unmanaged copy into the pinned array.
                Marshal.Copy(ptr, result.GetBuffer(), 0, secureString.Length);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }
            return result;
        }

        /// <summary>
        /// A new read-only SecureString holding the buffer's characters.
        /// </summary>
        public SecureString AsSecureString
        {
            get
            {
                // Each read allocates a new SecureString that the caller owns and must dispose.
                // Reading after disposal throws ObjectDisposedException through GetBuffer.
                var secure = new SecureString();
                foreach (var c in GetBuffer())
                {
                    secure.AppendChar(c);
                }
                secure.MakeReadOnly();
                return secure;
            }
        }
    }
}
