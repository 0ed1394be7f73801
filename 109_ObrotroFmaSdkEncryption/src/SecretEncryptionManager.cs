using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Obrotro.Xaxd.Utils.SecretBuffer;

namespace Obrotro.Fma.Sdk.Encryption
{
    /// <summary>
    ///     Uses the secret encryption and key storage objects to create a manager that provides data secret encryption services
    /// </summary>
    public sealed class SecretEncryptionManager : ISecretEncryptionManager
    {
        private readonly ISecretEncryption encryptionProvider;
        private readonly IKeyStorage[] keyStorages;              // Key storage providers
        private readonly ISecretEncryptionEventLog eventLog;

        /// <summary>Must use this lock before setting keySynchronizationRequired to true </summary>
        private static readonly object InitializedLock = new object();

        private bool keySynchronizationRequired = true; // Flag that SynchronizeKeys failed to complete and should be tried on next use

        /// <summary>
        /// Returns true only when every storage was read and every copy and save succeeded; a false
        /// result makes the next public call sync again.
        /// </summary>
        private bool SynchronizeKeys()
        {
            var success = true;
            
            // Create a mapping between Ids and storages that contain them so that missing items can be added
            var keyLocationMap = new Dictionary<IKeyStorage, List<Guid>>();
            var keyIds = new List<Guid>();
            
            // Get the list of ids from all the storages
            foreach (var keyStorage in this.keyStorages)
            {
                // A failure in one storage marks the sync as incomplete but lets the other
                // storages still be read.
                try
                {
                    // A null ID list counts as an empty storage, so every key present elsewhere is
                    // copied into it below.
                    var currentKeys = keyStorage.ReadKeyIds()?.ToList() ?? new List<Guid>();
                    // The map gets an entry only when ReadKeyIds succeeds; a storage that throws
                    // here is never written to by the copy step below.
                    keyLocationMap.Add(keyStorage, currentKeys);
                    // Import all keys not already in the encryption 
                    foreach (var id in currentKeys)
                    {
                        // A key already imported from an earlier storage is skipped, so the first
                        // storage listing an ID supplies its data.
                        if (keyIds.Contains(id))
                        {
                            continue;
                        }
                        // Get the key
                        using (ISecretBuffer<byte> buf = keyStorage.ReadKeyData(id))
                        {
                            // A null buffer leaves the ID out of keyIds, so this key is neither
                            // copied to other storages nor rewritten by the final save step.
                            if (buf != null)
                            {
                                try
                                {
                                    this.encryptionProvider.ImportKey(id, buf.GetBuffer());
                                    keyIds.Add(id);
                                }
                                catch (SecretEncryptionException ex)
                                {
                                    this.eventLog.TraceErr("Import of key with ID '{0}' from Storage type {1} failed.", id, keyStorage.GetType());
                                    this.eventLog.LogError(ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.eventLog.TraceErr("Unknown Exception reading keys {0}", ex);
                    success = false;
                }
            }

            // Go through keys that are now in memory so that keys that are not present in all the storages can be added
            foreach (var keyId in keyIds)
            {
                // Get all the storages that don't have the given id
                var missingFromStorages =
                    keyLocationMap.Where(x => !x.Value.Contains(keyId)).ToList();
                // With two storages holding {A} and {A,B}, key A needs no copy and key B is copied
                // from the second storage into the first.
                if (missingFromStorages.Any())
                {
                    // Get one storage for the loaded key
                    var loadedStorage = keyLocationMap.First(x => x.Value.Contains(keyId));

                    // A read or write failure here stops copying this key to the remaining
                    // storages; the sync is retried on the next use.
                    try
                    {
                        // Get the data of the key
                        using (ISecretBuffer<byte> buf = loadedStorage.Key.ReadKeyData(keyId))
                        {
                            // Write it to all the storages that don't have it
                            foreach (var storage in missingFromStorages)
                            {
                                storage.Key.WriteKeyData(keyId, buf.GetBuffer());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.eventLog.TraceErr("Unknown Exception setting keys {0}", ex);
                        success = false;
                    }
                }
            }

            // Finally make sure all the keys currently in memory are saved to the storages
            // key that fail to save are retried on the next unlock
            var currentKeyIds = this.encryptionProvider.GetKeyIds();
            // Keys already in the provider but not read from any storage, such as those generated
            // or imported earlier, are saved to every storage.
            var keyIdsToSave = currentKeyIds.Except(keyIds);
            foreach (var keyId in keyIdsToSave)
            {
                var exportSecure = this.encryptionProvider.ExportKey(keyId);
                // Saving also rewrites storages that already have the key; any failed storage
                // makes the whole sync report failure.
                if (!this.SaveKey(keyId, exportSecure.GetBuffer()))
                {
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Keys the provider already holds are never fetched from the peer, so existing local keys
        /// are not overwritten.
        /// </summary>
        private void GetKeysFromPeer(IPeerKeyDistributionShim peer)
        {
            var peerKeys = peer.GetKeyIds();
            if (peerKeys != null)
            {
                foreach (var peerKey in peerKeys)
                {
                    // Only transfer a key if we don't already have it.
                    if (!this.encryptionProvider.HasKey(peerKey))
                    {
                        var peerKeyData = peer.GetKey(peerKey);
                        if (peerKeyData != null)
                        {
                            using (var buf = new SecretBuffer<byte>(peerKeyData))
                            {
                                try
                                {
                                    // The key is imported before saving, so it can be used in
                                    // memory even when saving to storage fails.
                                    this.encryptionProvider.ImportKey(peerKey, buf.GetBuffer());
                                    
                                    // save the key
                                    if (!this.SaveKey(peerKey, buf.GetBuffer()))
                                    {
                                        // Remember to sync keys on next read. 
                                        this.keySynchronizationRequired = true;
                                    }
                                }
                                catch (SecretEncryptionException ex)
                                {
                                    this.eventLog.LogError(ex);
                                }
                                catch (Exception ex)
                                {
                                    // Failure to import shouldn't turn into a failure to start up
                                    this.eventLog.TraceErr("Failed to import keys with error {0}", ex);
                                    // Setting the flag here happens without InitializedLock.
                                    this.keySynchronizationRequired = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void GenerateKey()
        {
            try
            {
                var guid = Guid.NewGuid();

                // The new key is exported right after generation so that the same bytes go to
                // every storage.
                this.encryptionProvider.Generate(guid, true);

                using (ISecretBuffer<byte> exportedKey = this.encryptionProvider.ExportKey(guid))
                {
                    // Save the key and remember to syncronize it on next read if that save failed.
                    if (!this.SaveKey(guid, exportedKey.GetBuffer()))
                    {
                        this.keySynchronizationRequired = true;
                    }
                }
            }
            catch (SecretEncryptionException ex)
            {
                this.eventLog.LogError(ex);
            }
        }

        /// <summary>
        ///     Write a given key to all key storages being used
        /// </summary>
        /// <param name="keyId">The key ID to save</param>
        /// <param name="keyData">The key data to save</param>
        /// <returns>true if successful in all the storages</returns>
        private bool SaveKey(Guid keyId, byte[] keyData)
        {
            var success = true;
            // Every storage is attempted even after one fails, so a single broken storage does not
            // block the others.
            foreach (IKeyStorage keyStorage in this.keyStorages)
            {
                try
                {
                    keyStorage.WriteKeyData(keyId, keyData);
                }
                catch (SecretRegistryAccessFailedException ex)
                {
                    this.eventLog.LogError(ex); // Common because ddc's are upgraded one at a time.
                    success = false;
                }
                catch (Exception ex)
                {
                    this.eventLog.TraceErr("Failed to save key with error {0}", ex);
                    success = false;
                }
            }

            return success;
        }

        public SecretEncryptionManager(ISecretEncryption encryption, IKeyStorage[] keyStorages, ISecretEncryptionEventLog eventLog)
        {
            this.encryptionProvider = encryption;
            this.keyStorages = keyStorages;
            this.eventLog = eventLog;
            // The provider is given the same event log so its own failures are logged alongside
            // these.
            encryption.EventLog = eventLog;
        }

        /// <summary>
        ///     Check that keys have been syncronized and throw if the key store is broken.
        /// </summary>
        private void CheckInitialized()
        {
            // The lock is static, so syncs from all manager instances in the process run one at a
            // time.
            lock (InitializedLock)
            {
                if (!this.keySynchronizationRequired)
                {
                    return;
                }

                // Success clears the flag, so later calls skip syncing until a save failure sets
                // it again.
                this.keySynchronizationRequired = !this.SynchronizeKeys();
                this.eventLog.TraceMsg(false, "SynchronizeKeys complete. Further key synchronization required = {0}", this.keySynchronizationRequired);
            }
        }

        /// <summary>
        ///     Import all keys from the peer to our encryption object and save them to storage
        /// </summary>
        /// <param name="peer">The peer object to pull keys from. This must be made thread safe by the consumer.</param>
        public void ImportPeerKeys(IPeerKeyDistributionShim peer)
        {
            // Syncing first fills the provider from storage, so the peer only supplies keys that
            // no storage holds.
            this.CheckInitialized();
            this.GetKeysFromPeer(peer);
        }

        /// <summary>
        ///     Get a single key from the key encryption
        /// </summary>
        /// <param name="keyId">The key ID to pull</param>
        /// <returns>The key data if it exists.  Null when it does not exist.</returns>
        public ISecretBuffer<byte> GetKey(Guid keyId)
        {
            this.CheckInitialized();
            try
            {
                return this.encryptionProvider.ExportKey(keyId);
            }
            catch (SecretEncryptionInvalidKeyException)
            {
                // An unknown key ID returns null; other exception types still reach the caller.
                return null;
            }
            catch (SecretEncryptionCryptoErrorException ex)
            {
                this.eventLog.LogError(ex);
                return null;
            }
        }

        /// <summary>
        ///     Gets all the key ids that this key encryption object has in memory.
        /// </summary>
        /// <returns>An set of the key ids that are known to this key encryption object.</returns>
        public Guid[] GetKeyIds()
        {
            this.CheckInitialized();
            return this.encryptionProvider.GetKeyIds();
        }

        /// <summary>
        ///     Encrypt a secret
        /// </summary>
        /// <param name="secureString">The secret to encrypt</param>
        /// <param name="keyId">The key to encrypt the secret with. Defaults to the newest key if not provided</param>
        /// <returns>The encrypted secret</returns>
        public byte[] EncryptSecret(SecureString secureString, Guid? keyId = null)
        {
            this.CheckInitialized();
            // A key is created on the first encryption when there are no keys or no AES keys.
            if (this.encryptionProvider.HasNoKeys() || this.encryptionProvider.HasNoAesKeys())
            {
                this.GenerateKey();
            }

            try
            {
                // A null result means encryption failed and the error has already been logged.
                return this.encryptionProvider.EncryptSecret(secureString, keyId ?? this.encryptionProvider.GetDefaultKeyId());
            }
            catch (SecretEncryptionException ex)
            {
                this.eventLog.LogError(ex);
                return null;
            }
        }

        /// <summary>
        ///     Decrypt a given secret using encryption object.
        /// </summary>
        /// <param name="ciphertextSecret">The encrypted secret.</param>
        /// <returns>A secure string with the decrypted data</returns>
        public SecureString DecryptSecret(byte[] ciphertextSecret)
        {
            this.CheckInitialized();
            try
            {
                return this.encryptionProvider.DecryptSecret(ciphertextSecret);
            }
            catch (SecretEncryptionException ex)
            {
                // Logging the known key IDs helps tell a missing key apart from damaged
                // ciphertext.
                var keys = this.encryptionProvider.GetKeyIds();
                if (keys == null || !keys.Any())
                {
                    this.eventLog.TraceErr($"Failed to DecryptSecret, there are no keys registered with this DDC,"
                                           + $" this could be as key replication has not happened yet");
                }
                else
                {
                    var keylist = string.Join(",",
                        keys.Select(x => x.ToString()).ToArray());
                    this.eventLog.TraceErr("Failed to DecryptSecret, Keys currently registered with this DDC '{0}'", keylist);
                }

                this.eventLog.LogError(ex);
                // A null result means decryption failed; the caller cannot tell why.
                return null;
            }
        }
    }
}
