/*
 * Reads a config switch for on-prem SQL authentication and protects passwords with machine-scoped
 * DPAPI, using a hash of the name as entropy, so the same name must be given to protect and
 * unprotect. Protected passwords travel as Base64, and unprotecting yields UTF-16 bytes that are
 * moved into a read-only SecureString while being zeroed.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Obrotro.Fma.Sdk.Dal
{
    public static class OnPremSqlAuthentication
    {
        public static bool IsEnabled(bool isOnPrem)
        {
            // A missing or unparsable setting leaves the flag false, so the feature stays off
            // unless the setting parses as true.
            bool.TryParse(ConfigurationManager.AppSettings["OnPremSqlAuthenticationEnabled"], out var OnPremSqlAuthenticationEnabled);
            return isOnPrem && OnPremSqlAuthenticationEnabled;
        }

        public static string ProtectPassword(string name, byte[] password)
        {
            var encryptedPassword = ProtectedData.Protect(password, GetEntropy(name), DataProtectionScope.LocalMachine);
            // The caller's plaintext array is wiped after encryption, so it holds only zeros when
            // this returns.
            Array.Clear(password, 0, password.Length);
            return Convert.ToBase64String(encryptedPassword);
        }

        public static SecureString ProtectedPasswordToSecureString(string name, string base64Password)
        {
            var encryptedPassword = Convert.FromBase64String(base64Password);
            var password = ProtectedData.Unprotect(encryptedPassword, GetEntropy(name), DataProtectionScope.LocalMachine);

            // Pinning stops the garbage collector from relocating the decrypted bytes while
            // PasswordToSecureString reads and zeroes them.
            var pinned = GCHandle.Alloc(password, GCHandleType.Pinned);
            try
            {
                return PasswordToSecureString(password);
            }
            finally
            {
                pinned.Free();
            }
        }

        public static SecureString PasswordToSecureString(byte[] password)
        {
            //  This is pretty ugly but we store passwords as UTF16 and we need the SecureString to hold the characters, so....
            var sec = new SecureString();
            for (var n = 0; n < password.Length; n += 2)
            {
                var octetHigh = password[n];
                password[n] = 0;
                var octetLow = password[n + 1];
                password[n + 1] = 0;
                // Bytes are taken as little-endian UTF-16, with password[n] as the low byte, so
                // 0x41 followed by 0x00 becomes 'A' (U+0041).
                var utf16 = (char) ((octetHigh & 0xFF) | (octetLow << 8));
                sec.AppendChar(utf16);

            }

            sec.MakeReadOnly();
            return sec;
        }

        /// <summary>
        /// Entropy is the SHA-256 of a fixed prefix followed by the name's UTF-8 bytes, giving 32
        /// bytes that bind each protected password to its name.
        /// </summary>
        private static byte[] GetEntropy(string name)
        {
            var appSalt = new byte[] { 0x00, 0x00, 0x00 };
            using (var sha = SHA256.Create())
            {
                var nameArray = Encoding.UTF8.GetBytes(name);
                var joint = new byte[appSalt.Length + nameArray.Length];
                var n = 0;
                foreach (var b in appSalt)
                {
                    joint[n++] = b;
                }

                foreach (var b in nameArray)
                {
                    joint[n++] = b;
                }

                return sha.ComputeHash(joint);
            }
        }
    }
}
