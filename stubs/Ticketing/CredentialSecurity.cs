// Stand-in for the credential-wallet key helper (namespace Obrotro.Security), written from its
// caller (095 CwsHelper.StorePasswordAsync): a secret is stored as a ticket whose id is the hash of
// a fresh random key and whose value is the secret encrypted under that key, so only the holder of
// the key can name and read the ticket.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obrotro.Security
{
    public static class CredentialSecurity
    {
        /// <summary>A new random 256-bit key, Base64.</summary>
        public static string GenerateKey()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
        }

        /// <summary>The SHA-256 of the key as lower-case hex (safe in a URL path).</summary>
        public static string HashKey(string key)
        {
            return Convert.ToHexString(SHA256.HashData(Convert.FromBase64String(key))).ToLowerInvariant();
        }

        /// <summary>The text encrypted with AES-GCM under the key: Base64 of nonce, tag and cipher text.</summary>
        public static string Encrypt(string key, string plainText)
        {
            var plain = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
            var output = new byte[12 + 16 + plain.Length];
            var nonce = output.AsSpan(0, 12);
            RandomNumberGenerator.Fill(nonce);
            using (var aes = new AesGcm(Convert.FromBase64String(key), 16))
            {
                aes.Encrypt(nonce, plain, output.AsSpan(28), output.AsSpan(12, 16));
            }

            return Convert.ToBase64String(output);
        }
    }
}
