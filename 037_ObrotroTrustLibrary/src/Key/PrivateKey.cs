namespace Obrotro.Trust.Library.Key
{
    using System;
    using System.Globalization;
    using System.Runtime.Versioning;
    using System.Security.Cryptography;
    using System.Text;
    using Obrotro.CloudServices.Security.Cryptography;

    /// <summary>
    /// the trust key contains a private key used to sign JWT tokens. This key
    /// can be serialized as a DPAPI block allowing the key to be unencrypted
    /// only by the same user on the same machine.
    /// </summary>
    public class PrivateKey : IDisposable
    {
        /// <summary>
        /// Gets the RSA key underlying the trust key.
        /// </summary>
        public RSA Key { get; private set; }

        /// <summary>
        /// Gets an encoded private key for the Trust Key. This key can be used
        /// to recreate the Trust Key.
        /// </summary>
        public string EncodedKey
        {
            get { return RSACryptoHelper.EncodeKey(Key, true); }
        }

        /// <summary>
        /// Gets an encoded public key for the Trust Key. This key can be exposed to other processes.
        /// </summary>
        public string PublicKey
        {
            get { return RSACryptoHelper.EncodeKey(Key, false); }
        }

        /// <summary>
        /// Initialize a new instance of the PrivateKey class from an encoded key.
        /// </summary>
        /// <param name="encodedKey">the encoded key for the Trust Key.</param>
        /// <exception cref="CryptographicException">When the encoded key is not a valid encoding for a private key.</exception>
        public PrivateKey(string encodedKey)
        {
            this.Key = RSACryptoHelper.DecodeKey(encodedKey);
            // A null decode result becomes an exception, so a constructed instance never holds a
            // null Key until it is disposed.
            if (this.Key == null)
            {
                throw new CryptographicException("encodedKey is invalid");
            }
        }

        /// <summary>
        /// Initialize a new instance of the PrivateKey class from a DPAPI Encrypted buffer.
        /// </summary>
        /// <param name="buffer">The buffer to decrypt</param>
        /// <param name="scope">The Scope to use when decrypting the buffer</param>
        [SupportedOSPlatform("windows")]
        public PrivateKey(byte[] buffer, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            // Only the scope given when sealing unlocks the blob. With CurrentUser, another user's
            // account cannot unprotect it, and Unprotect throws CryptographicException.
            buffer = ProtectedData.Unprotect(buffer, null, scope);
            // Must use the same encoding as GetEncryptedKey. Changing either side alone makes
            // blobs that were already sealed fail to decode.
            string key = Encoding.ASCII.GetString(buffer);
            this.Key = RSACryptoHelper.DecodeKey(key);
            if (this.Key == null)
            {
                throw new CryptographicException("Contents of DPAPI Encrypted buffer are invalid");
            }
        }

        /// <summary>
        /// Initialize a new instance of the PrivateKey class from an RSA key.
        /// </summary>
        /// <param name="key">the RSA key</param>
        /// <exception cref="ArgumentNullException"><paramref name="key"/> is null.</exception>
        protected PrivateKey(RSA key)
        {
            // The instance takes ownership of the key and disposes it.
            this.Key = key ?? throw new ArgumentNullException("key");
        }

        /// <summary>
        /// Creates a new instance of the PrivateKey class with a newly generated encryption key.
        /// </summary>
        /// <param name="keyLength">Length of the key.</param>
        /// <returns>a private key for us to use to generate encrypted, cloud safe, tokens</returns>
        public static PrivateKey Create(int keyLength = Constants.DefaultKeyLength)
        {
            // Keys under 2048 bits are rejected. For example, 1024 throws, while 2048 and the
            // default 4096 are accepted.
            if (keyLength < Constants.MinimumKeyLength)
            {
                throw new ArgumentOutOfRangeException("keyLength", keyLength, string.Format(CultureInfo.InvariantCulture, "keyLength is smaller than the minimum key length of {0}", Constants.MinimumKeyLength));
            }

            // The new provider is owned by this instance and is disposed with it.
            return new PrivateKey(new RSACryptoServiceProvider(keyLength));
        }

        /// <summary>
        /// Gets the encrypted version of the private key.
        /// </summary>
        /// <param name="scope">The scope to use when encrypting the key</param>
        /// <returns>An encrypted version of the private key.</returns>
        [SupportedOSPlatform("windows")]
        public byte[] GetEncryptedKey(DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            // The sealed bytes are the ASCII form of the private encoding, with no entropy. They
            // can be unsealed only through the same scope, and only by the constructor that takes
            // a buffer.
            return ProtectedData.Protect(Encoding.ASCII.GetBytes(this.EncodedKey), null, scope);
        }

        /// <summary>
        /// Disposes of any resources this class is holding
        /// </summary>
        /// <param name="disposing">Indicates whether or not this was called from the Dispose method</param>
        protected virtual void Dispose(bool disposing)
        {
            if (Key != null)
            {
                if (disposing)
                {
                    Key.Dispose();
                }

                // Clearing Key makes a second Dispose call do nothing.
                Key = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
