using System;
using System.Collections.Generic;
using Obrotro.Xaxd.Utils.SecretBuffer;

using SecureStringType = System.Security.SecureString;

namespace Obrotro.Fma.Sdk.Encryption
{
    /// <summary>
    ///     Interface definition for encryption manager
    /// </summary> 
    public interface ISecretEncryptionManager
    {
        void ImportPeerKeys(IPeerKeyDistributionShim peer);
        ISecretBuffer<byte> GetKey(Guid keyId);
        Guid[] GetKeyIds();
        byte[] EncryptSecret(SecureStringType secureString, Guid? id = null);
        SecureStringType DecryptSecret(byte[] ciphertextSecret);
    }

    /// <summary>
    ///     Interface definition for key storage mechanisms
    /// </summary>
    public interface IKeyStorage
    {
        /// <summary>
        /// A null return counts as no keys.
        /// </summary>
        IReadOnlyCollection<Guid> ReadKeyIds();
        /// <summary>
        /// A null return means no data is available for this ID, and the key is skipped.
        /// </summary>
        ISecretBuffer<byte> ReadKeyData(Guid keyId);
        void WriteKeyData(Guid keyId, byte[] keyData);
    }

    /// <summary>
    ///     Interface for providing I/O operations with a peer
    /// </summary>
    public interface IPeerKeyDistributionShim
    {
        /// <summary>
        /// A null return means the peer could not supply this key, and it is skipped.
        /// </summary>
        byte[] GetKey(Guid keyId);
        IReadOnlyCollection<Guid> GetKeyIds();
    }
}
