/*
 * Tests SecretEncryptionManager's key synchronisation with in-memory doubles: Storage for
 * IKeyStorage, Provider for ISecretEncryption, Log to collect error text and Peer to offer one
 * key. A key found in one storage reaches the provider and the other storages. A key held only by
 * the provider is written to storage; a failed write is logged and retried on a later GetKeyIds.
 * ImportPeerKeys brings in a key the provider lacks and stores it. The doubles clone arrays going
 * in and out, so assertions see stored copies and not the test's own arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Obrotro.Fma.Sdk.Encryption;
using Obrotro.Xaxd.Utils.SecretBuffer;
using Xunit;

namespace ServiceFramework.Tests;

// CRYPTO: the secret encryption manager keeps its key storages and the native provider in step
// (the native DLL is Windows-only: a test double stands in for it through ISecretEncryption).
public class KeySyncTests
{
    /// <summary>
    /// ReadKeyData returns null for an unknown id; setting FailWrites makes WriteKeyData throw,
    /// which drives the retry path.
    /// </summary>
    private sealed class Storage : IKeyStorage
    {
        public readonly Dictionary<Guid, byte[]> Keys = new();
        public bool FailWrites;
        public IReadOnlyCollection<Guid> ReadKeyIds() => Keys.Keys.ToList();
        public ISecretBuffer<byte> ReadKeyData(Guid keyId) => Keys.TryGetValue(keyId, out var k) ? new SecretBuffer<byte>((byte[])k.Clone()) : null;
        public void WriteKeyData(Guid keyId, byte[] keyData)
        {
            if (FailWrites) throw new InvalidOperationException("read-only");
            Keys[keyId] = (byte[])keyData.Clone();
        }
    }

    /// <summary>
    /// Generate derives the key bytes from the id itself, both HasNo checks just test for an empty
    /// dictionary, and encryption calls throw because these tests only move keys.
    /// </summary>
    private sealed class Provider : ISecretEncryption
    {
        public readonly Dictionary<Guid, byte[]> Keys = new();
        public ISecretEncryptionEventLog EventLog { get; set; }
        public void Generate(Guid keyId, bool useAes = true) => Keys[keyId] = keyId.ToByteArray();
        public bool HasNoKeys() => Keys.Count == 0;
        public bool HasNoAesKeys() => Keys.Count == 0;
        public bool HasKey(Guid keyId) => Keys.ContainsKey(keyId);
        public Guid[] GetKeyIds() => Keys.Keys.ToArray();
        public Guid GetDefaultKeyId() => Keys.Keys.Last();
        public ISecretBuffer<byte> ExportKey(Guid keyId) => new SecretBuffer<byte>((byte[])Keys[keyId].Clone());
        public void ImportKey(Guid keyId, byte[] key) => Keys[keyId] = (byte[])key.Clone();
        public byte[] EncryptSecret(SecureString plaintextMessage, Guid keyId) => throw new NotSupportedException();
        public SecureString DecryptSecret(byte[] ciphertextMessage) => throw new NotSupportedException();
        public void Release(Guid keyId) => Keys.Remove(keyId);
        public void ReleaseAllKeys() => Keys.Clear();
        public void Dispose() { }
    }

    /// <summary>
    /// Keeps LogError messages and formatted TraceErr text, and drops plain traces.
    /// </summary>
    private sealed class Log : ISecretEncryptionEventLog
    {
        public readonly List<string> Errors = new();
        public void LogError(SecretEncryptionException e) => Errors.Add(e.Message);
        public void TraceMsg(bool toSplunk, string traceMessage, params object[] args) { }
        public void TraceErr(string traceMessage, params object[] args) => Errors.Add(string.Format(traceMessage, args));
    }

    [Fact]
    public void KeysAreLoadedFromOneStorageAndCopiedToTheOthers()
    {
        var id = Guid.NewGuid();
        var a = new Storage();
        var b = new Storage();
        a.Keys[id] = new byte[] { 1, 2, 3 };
        var provider = new Provider();

        // Storage a holds the key, while storage b and the provider start empty.
        var manager = new SecretEncryptionManager(provider, new IKeyStorage[] { a, b }, new Log());

        Assert.Equal(new[] { id }, manager.GetKeyIds());
        // The key from a reached the provider and was copied into b.
        Assert.Equal(new byte[] { 1, 2, 3 }, provider.Keys[id]);
        Assert.Equal(new byte[] { 1, 2, 3 }, b.Keys[id]);
    }

    [Fact]
    public void ProviderOnlyKeysAreSavedAndAFailedWriteIsRetriedOnNextUse()
    {
        var id = Guid.NewGuid();
        var storage = new Storage { FailWrites = true };
        var provider = new Provider();
        provider.Keys[id] = new byte[] { 9 };
        var log = new Log();
        // The key exists only in the provider, and the one storage refuses writes.
        var manager = new SecretEncryptionManager(provider, new IKeyStorage[] { storage }, log);

        // The save fails: nothing is stored, and the failure is logged rather than thrown out of
        // GetKeyIds.
        manager.GetKeyIds();
        Assert.Empty(storage.Keys);
        Assert.NotEmpty(log.Errors);

        storage.FailWrites = false;
        // With writes allowed again, the next GetKeyIds saves the key that failed before.
        manager.GetKeyIds();
        Assert.Equal(new byte[] { 9 }, storage.Keys[id]);
    }

    [Fact]
    public void PeerKeysThatAreNewAreImportedAndSaved()
    {
        var id = Guid.NewGuid();
        var storage = new Storage();
        var provider = new Provider();
        var manager = new SecretEncryptionManager(provider, new IKeyStorage[] { storage }, new Log());

        // The peer offers one id the provider doesn't have; it is imported into the provider and
        // written to storage.
        manager.ImportPeerKeys(new Peer(id, new byte[] { 7, 7 }));

        Assert.Equal(new byte[] { 7, 7 }, provider.Keys[id]);
        Assert.Equal(new byte[] { 7, 7 }, storage.Keys[id]);
    }

    /// <summary>
    /// Returns a copy of its key for its own id and null for any other.
    /// </summary>
    private sealed class Peer : IPeerKeyDistributionShim
    {
        private readonly Guid _id;
        private readonly byte[] _key;
        public Peer(Guid id, byte[] key) { _id = id; _key = key; }
        public byte[] GetKey(Guid keyId) => keyId == _id ? (byte[])_key.Clone() : null;
        public IReadOnlyCollection<Guid> GetKeyIds() => new[] { _id };
    }
}
