/*
 * Adds no state to SecretEncryptionException; the message goes straight to the base constructor.
 */
namespace Obrotro.Fma.Sdk.Encryption
{
    using System;

    [Serializable]
    public class SecretEncryptionInvalidKeyException : SecretEncryptionException
    {
        public SecretEncryptionInvalidKeyException(string message)
            : base(message)
        {
        }
    }
}
