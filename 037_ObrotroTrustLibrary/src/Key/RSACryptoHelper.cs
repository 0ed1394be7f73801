using System;
using System.Security.Cryptography;

namespace Obrotro.CloudServices.Security.Cryptography
{
    /// <summary>
    /// Text form of RSA keys: base64 of the PKCS#1 private key, or of the PKCS#1 public key.
    /// </summary>
    public static class RSACryptoHelper
    {
        public static string EncodeKey(RSA key, bool includePrivateParameters) =>
            Convert.ToBase64String(includePrivateParameters ? key.ExportRSAPrivateKey() : key.ExportRSAPublicKey());

        /// <summary>The key an <see cref="EncodeKey"/> text holds, or null when the text is no key.</summary>
        public static RSA DecodeKey(string encodedKey)
        {
            if (string.IsNullOrEmpty(encodedKey))
            {
                return null;
            }

            var rsa = RSA.Create();
            try
            {
                var bytes = Convert.FromBase64String(encodedKey);
                try
                {
                    rsa.ImportRSAPrivateKey(bytes, out _);
                }
                catch (CryptographicException)
                {
                    rsa.ImportRSAPublicKey(bytes, out _);
                }
                return rsa;
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException)
            {
                rsa.Dispose();
                return null;
            }
        }
    }
}
