/*
 * Exception subtype of SecretEncryptionException, so handlers that catch the base type also catch
 * this one.
 */
using System;
using Obrotro.Fma.Sdk.Encryption;

namespace Obrotro.Fma.Sdk.Encryption
{
    [Serializable]
    public class SecretRegistryAccessFailedException : SecretEncryptionException
    {
        /// <summary>
        /// The message and inner cause are passed unchanged to the base constructor.
        /// </summary>
        public SecretRegistryAccessFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
