/*
 * Defines a disposable service that holds encryption keys under Guid ids, generates, imports,
 * exports or releases them, and turns SecureString secrets into byte blobs and back, reporting
 * through a settable event log.
 */
namespace Obrotro.Fma.Sdk.Encryption
{
    using System;
    using System.Security;
    using Obrotro.Xaxd.Utils.SecretBuffer;
    
    public interface ISecretEncryption : IDisposable
    {
        ISecretEncryptionEventLog EventLog { get; set; }
        void Generate(Guid keyId, bool useAes = true);

        bool HasNoKeys();

        bool HasNoAesKeys();

        bool HasKey(Guid keyId);

        Guid[] GetKeyIds();

        Guid GetDefaultKeyId();

        ISecretBuffer<byte> ExportKey(Guid keyId);

        void ImportKey(Guid keyId, byte[] key);

        byte[] EncryptSecret(SecureString plaintextMessage, System.Guid keyId);

        SecureString DecryptSecret(byte[] ciphertextMessage);
        
        void Release(Guid keyId);

        void ReleaseAllKeys();
    }
}
