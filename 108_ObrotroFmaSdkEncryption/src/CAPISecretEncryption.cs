/*
 * Keeps a thread-safe map from key IDs to native-backed encryptors and uses it to generate,
 * import, export, encrypt and decrypt secrets. Each public operation looks up or copies encryptors
 * while holding the map's lock, reserves them, and does the native work after the lock is
 * released. Reservations are balanced by releases in finally blocks, so an encryptor removed from
 * the map in the meantime is disposed only once its last user finishes. Several IDs can share one
 * encryptor when imported key material hashes the same. Import, encrypt and decrypt events are
 * also counted in static counters, which a one-shot timer writes to the event log as a summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Obrotro.Xaxd.Utils.Collections;
using Obrotro.Xaxd.Utils.SecretBuffer;
using System.Threading;
using System.Globalization;
using Obrotro.Xaxd.DistributedTracing;

namespace Obrotro.Fma.Sdk.Encryption 
{
    public sealed class CAPISecretEncryption : ISecretEncryption, IDisposable
    {
        // As keys are imported they are held and matched (by SHA256 hash) against all previously known keys.  New
        // imported keys (those that don't match) are pushed onto a list.
        private SortedDictionary<Guid, CAPISecretEncryptor> encryptors = new SortedDictionary<Guid, CAPISecretEncryptor>();

        /// <summary>
        /// Optional sink for traces. When it is null, nothing is logged and no summary timer is
        /// started, though events are still counted.
        /// </summary>
        public ISecretEncryptionEventLog EventLog { get; set; }

        // Splunk monitoring code - reports max once per day
        static private Timer splunkReportTimer;
        /// <summary>
        /// Guards the static timer and counters below, which are shared by every instance of this
        /// class.
        /// </summary>
        static private readonly object splunkTimerLock = new object();
        /// <summary>
        /// Static event counts since the last summary, keyed by event kind. A kind appears only
        /// after it has occurred at least once.
        /// </summary>
        static readonly Dictionary<SplunkEvents, long> splunkActivityCounts = new Dictionary<SplunkEvents, long>();

        /// <summary>
        /// Delay before the summary timer fires, in minutes. It is read only when a new timer is
        /// created, so changing it does not affect a timer already pending.
        /// </summary>
        public int MinsBeforeSplunkReport { get; set; } = 24 * 60;
        /// <summary>
        /// Snapshot of the log and delay taken from the instance that started the timer, so the
        /// callback does not depend on that instance's later property values.
        /// </summary>
        class SplunkReportState
        {
            public ISecretEncryptionEventLog EventLog { get; set; }

            public int MinsBeforeSplunkReport { get; set; }
        }

        enum SplunkEvents
        {
            Import_3Des,
            Import_non3Des,
            Encrypt_3Des,
            Encrypt_non3Des,
            Decrypt_3Des,
            Decrypt_non3Des
        }

        /// <summary>
        /// Timer callback. It writes a one-line summary, clears the counters and drops the timer so
        /// the next counted event starts a fresh period. Any exception is logged rather than
        /// rethrown.
        /// </summary>
        private static void ReportSummaryToSplunk(object state)
        {
            try
            {
                lock (splunkTimerLock)
                {
                    var reportState = ((SplunkReportState)state);

                    // Integer division gives whole hours: the default 1440 minutes prints 24, and
                    // 90 minutes prints 1.
                    reportState.EventLog.TraceMsg(true, "CAPISecretEncryption: Summmary of encryption activity in the last {0} hours: {1}",
                        reportState.MinsBeforeSplunkReport / 60,
                        String.Join(",", splunkActivityCounts.Select(a => string.Format(CultureInfo.InvariantCulture,
                        "{0} : {1} times",
                        a.Key, a.Value)))
                       );

                    splunkActivityCounts.Clear();

                    // The timer is disposed from inside its own callback and set to null, so
                    // ReportEventToSplunk sees there is no pending timer and creates a new one.
                    splunkReportTimer.Dispose();
                    splunkReportTimer = null;
                }
            } catch (Exception e) {
                (state as SplunkReportState)?.EventLog?.TraceErr (
                    "Report to splunk failed: {0}", e);
            }
        }

        /// <summary>
        /// Adds one to the count for the event and starts the summary timer if none is pending and
        /// this instance has an EventLog.
        /// </summary>
        private void ReportEventToSplunk(SplunkEvents spEvent)
        {
            lock (splunkTimerLock)
            {
                long count;
                // TryGetValue gives 0 for an event not seen before, so its first occurrence stores
                // 1.
                splunkActivityCounts[spEvent] = splunkActivityCounts.TryGetValue(spEvent, out count) ? count + 1 : 1;

                if (splunkReportTimer == null && EventLog != null)
                {
                    using (ActivityHelper.HideCurrentActivity())
                    {
                        TimerCallback tc = ReportSummaryToSplunk;

                        // The period is Timeout.InfiniteTimeSpan, so the callback runs once after
                        // the due time and never repeats on its own.
                        splunkReportTimer = new Timer(tc, new SplunkReportState()
                        {
                            EventLog = this.EventLog,
                            MinsBeforeSplunkReport = this.MinsBeforeSplunkReport
                        }, TimeSpan.FromMinutes(MinsBeforeSplunkReport), Timeout.InfiniteTimeSpan);
                    }
                }
            }
        }

        // Generate a secret key in the encryption system
        // Generate a key with a specific key ID
        // Throw an exception if the key already exists
        public void Generate(Guid keyId, bool useAes = true)
        {
            // The native key is created before the lock is taken, which keeps native work out of
            // the critical section. A duplicate ID therefore costs one key that is thrown away.
            var encryptor = new CAPISecretEncryptor(useAes);
            lock (encryptors)
            {
                if (encryptors.ContainsKey(keyId))
                {
                    // The new encryptor is not in the map yet, so it is disposed directly here
                    // rather than through Release.
                    encryptor.Dispose();
                    throw new SecretEncryptionInvalidKeyException("Generate: Key already exists: " + keyId);
                }

                encryptors[keyId] = encryptor;
            }
        }

        // Check if there are no keys held by the encryption system
        public bool HasNoKeys()
        {
            lock (encryptors)
            {
                // Return true if the keyset is empty
                return !encryptors.Any();
            }
        }

        /// <summary>
        /// Because All is true on an empty sequence, this also returns true when there are no keys
        /// at all.
        /// </summary>
        public bool HasNoAesKeys()
        {
            lock (encryptors)
            {
                // Return true if there all the keys are NOT AES
                return encryptors.All(e => e.Value.Use3des);
            }
        }

        // Check if a specific key is held by the encryption system
        public bool HasKey(Guid keyId)
        {
            lock (encryptors)
            {
                return encryptors.ContainsKey(keyId);
            }
        }

        // Get an array of all held key IDs
        public Guid[] GetKeyIds()
        {
            // SortedDictionary orders its keys by Guid comparison, so the array comes back in that
            // order rather than in the order the keys were added.
            lock (encryptors)
            {
                // Grab them out of the encryptors
                return encryptors.Keys.ToArray();
            }
        }

        // Get a key that may be used for encrypting secrets
        // Use AES if we have an AES key; otherwise fall back to 3DES
        // Returns the key ID for the encryption key
        public Guid GetDefaultKeyId()
        {
            lock (encryptors)
            {
                // Takes the first non-3DES encryptor in Guid order. If none exists, FirstOrDefault
                // returns a default pair whose key is Guid.Empty.
                var encryptor = encryptors.FirstOrDefault(k => !k.Value.Use3des);

                // If there is no AES key, the method falls back to the first key of any kind. With
                // an empty map the result is Guid.Empty.
                if (encryptor.Key != Guid.Empty)
                {
                    return encryptor.Key;
                }

                // fallback to returning 3des key if that is what we have
                return encryptors.FirstOrDefault().Key;
            }
        }

        // Export a key, if it is known
        public ISecretBuffer<byte> ExportKey(Guid keyId)
        {
            CAPISecretEncryptor encryptor;

            lock (encryptors)
            {
                // Get the key, throw an exception if it is not there
                if (!encryptors.ContainsKey(keyId))
                {
                    throw new SecretEncryptionInvalidKeyException("ExportKey: Key does not exist: " + keyId);
                }

                encryptor = encryptors[keyId];
                // The reservation is taken inside the lock, so a concurrent Release(keyId) cannot
                // dispose the encryptor between the lookup and the export.
                encryptor.Reserve();
            }

            try
            {
                return encryptor.Export();
            }
            finally
            {
                // This balances the Reserve above whether or not Export throws.
                encryptor.Release();
            }
        }
        
        // Import a key - if the key already exists the data must be identical
        public void ImportKey(Guid keyId, byte[] key)
        {
            // Null is rejected here because the importing constructor needs importData.Length.
            if (key == null)
            {
                throw new SecretEncryptionCryptoErrorException("ImportKey: Null key data supplied");
            }

            // The native import runs outside the lock. Whether the key is 3DES is learned from the
            // imported data itself.
            var importedEncryptor = new CAPISecretEncryptor(key);

            EventLog?.TraceMsg(false, "CAPISecretEncryption.ImportKey: importing a {0} key", importedEncryptor.Use3des ? "3DES" : "Non-3DES");
            // The import is counted before any duplicate check, so re-imports and hash matches are
            // counted too.
            ReportEventToSplunk(importedEncryptor.Use3des ? SplunkEvents.Import_3Des : SplunkEvents.Import_non3Des);

            var comparer = new ByteArrayComparer();

            lock (encryptors)
            {
                // The ID is already present. The import succeeds only if the new key's hash
                // matches the stored one; otherwise it throws. In both cases the temporary
                // encryptor is disposed by the using block.
                if (encryptors.ContainsKey(keyId))
                {
                    // Same key already referenced for this ID -- it MUST be the same
                    using (importedEncryptor)
                    {
                        if (!comparer.Equals(encryptors[keyId].SHA256Hash, importedEncryptor.SHA256Hash))
                        {
                            throw new SecretEncryptionInvalidKeyException("ImportKey: Key already exists with different data: " + keyId);
                        }
                    }

                    // The stored encryptor is kept, so there are no changes to the map or to
                    // reservation counts.
                    return;
                }

                // use an existing encryptor with the same hash to keep actual key count down to a minimum
                var foundEncryptor = encryptors.Values
                    .FirstOrDefault(encryptor => comparer.Equals(encryptor.SHA256Hash, importedEncryptor.SHA256Hash));

                // Another ID already holds identical key material. That encryptor is shared under
                // the new ID and the copy is freed. Release(keyId) later disposes the shared
                // encryptor only when no ID maps to it anymore.
                if (foundEncryptor != null)
                {
                    encryptors[keyId] = foundEncryptor;
                    importedEncryptor.Dispose();
                    return;
                }

                // New material: the encryptor is stored with reservation 0, and the map's entry
                // alone keeps it alive.
                encryptors[keyId] = importedEncryptor;
            }
        }

        // Encrypt a secret with a specific key
        // Throw an exception if the key is not known or if it cannot
        // successfully encrypt the message
        public byte[] EncryptSecret(SecureString plaintextMessage, Guid keyId)
        {
            CAPISecretEncryptor encryptor;
            lock (encryptors)
            {
                if (encryptors.ContainsKey(keyId))
                {
                    encryptor = encryptors[keyId];
                    // Reserved under the lock for the same reason as in ExportKey.
                    encryptor.Reserve();
                }
                else
                {
                    throw new SecretEncryptionInvalidKeyException("EncryptSecret: No key with ID " + keyId);
                }
            }

            try
            {
                // A null message makes Encrypt return null, and that null is still logged and
                // counted as an encryption.
                var result = encryptor.Encrypt(plaintextMessage);

                EventLog?.TraceMsg(false, "CAPISecretEncryption.EncryptSecret: Secret encrypted using {0} cert", encryptor.Use3des ? "3DES" : "Non-3DES");
                ReportEventToSplunk(encryptor.Use3des ? SplunkEvents.Encrypt_3Des : SplunkEvents.Encrypt_non3Des);

                return result;
            }
            finally
            {
                // Balances the Reserve above even when encryption throws.
                encryptor.Release();
            }
        }

        // Decrypt a secret, choosing the encryptor by trial and error
        // Throw an exception if the key is not known or if it cannot
        // successfully decrypt the message
        public SecureString DecryptSecret(byte[] ciphertextMessage)
        {
            // A copy of the encryptors taken under the lock, so the trial decryption loop runs
            // without holding it.
            List<CAPISecretEncryptor> encryptorList;

            // get a list of all the encryptors, and reserve each one
            // this will ensure we can keep going even if one has been rotated out or released
            lock (encryptors)
            {
                encryptorList = encryptors.Values.ToList();
                // Values includes an encryptor once for every ID that maps to it, so a shared
                // encryptor is reserved several times. The finally block releases it the same
                // number of times.
                encryptorList.ForEach(x => x.Reserve());
            }

            try
            {
                // Tries each encryptor in Guid key order. Only
                // SecretEncryptionCryptoErrorException moves on to the next one; any other
                // exception propagates after the releases run. A null ciphertext makes the first
                // encryptor return null, and that null is returned.
                foreach (var encryptor in encryptorList)
                {
                    try
                    {
                        // Return on successful decryption
                        var result = encryptor.Decrypt(ciphertextMessage);

                        EventLog?.TraceMsg(false, "CAPISecretEncryption.DecryptSecret: Secret decrypted using {0} cert", encryptor.Use3des ? "3DES" : "Non-3DES");
                        ReportEventToSplunk(encryptor.Use3des ? SplunkEvents.Decrypt_3Des : SplunkEvents.Decrypt_non3Des);

                        return result;
                    }
                    catch (SecretEncryptionCryptoErrorException)
                    {
                        // Move on to the next one
                    }
                }
            }
            finally
            {
                // Undoes every reservation, whether the loop returned, threw or found no match.
                encryptorList.ForEach(x => x.Release());
            }

            // This is reached when the map was empty or every encryptor raised a crypto error.
            throw new SecretEncryptionInvalidKeyException("DecryptSecret: Do not have the key for this message");
        }

        // Perform key rotation
        // 1. Remove a specific key by key ID
        // Removing the key just removes it from the key ID map
        // Multiple key IDs may map to the same key material
        public void Release(Guid keyId)
        {
            lock (encryptors)
            {
                if (encryptors.ContainsKey(keyId))
                {
                    // Several IDs may point to this same instance, so removing this one entry does
                    // not by itself mean the encryptor can be freed.
                    var encryptorToRelease = encryptors[keyId];

                    // remove it from the set of encryptors
                    encryptors.Remove(keyId);

                    // If no references to this encryptor then release it
                    if (!encryptors.Values.Any(v => v == encryptorToRelease))
                    {
                        // This drops the map's base ownership. Reservation goes from 0 to -1 and
                        // disposes the encryptor at once, or it goes from N in-flight users down
                        // to N-1, and the last user's Release disposes it.
                        encryptorToRelease.Release();
                    }
                }
            }
        }

        // Release all keys
        public void ReleaseAllKeys()
        {
            // Release removes entries, so it runs over a copied key list. Each shared encryptor is
            // released only when its last ID is removed.
            lock (encryptors)
            {
                // make a copy to avoid modifying the collection while iterating the keys of the collection
                encryptors.Keys.ToList().ForEach(Release);
                // By this point every key has been removed through Release, so this leaves the map
                // empty without releasing anything twice.
                encryptors.Clear();
            }
        }

        // Note - CAPISecretEncryptor uses the Dispose pattern intentionally
        #region IDisposable Support

        public void Dispose()
        {
            // This class has no finalizer of its own. SuppressFinalize is harmless here, and
            // native keys are freed through ReleaseAllKeys.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases keys. Encryptors that are never released
            // fall back on their own finalizers.
            if (disposing)
            {
                // Release unmanaged resources.
                ReleaseAllKeys();
            }
        }
        #endregion

        // Testing purpose - after all secure strings are released, all encryptors should have been released by
        // each thread, thus reference count of everyone should turn 0 if there is no leak.
        public bool VerifyEncryptorsAreUnreferenced()
        {
            lock (encryptors)
            {
                // Sums once per ID entry, so a shared encryptor is counted once for each ID that
                // maps to it. Zero means no operation is still holding a reservation.
                return encryptors.Values.Sum<CAPISecretEncryptor>(x => x.ReferenceCount) == 0;
            }
        }
    }

    /// <summary>
    /// Owns one native key handle and wraps the SEnc native calls for it. Each call passes
    /// out-parameters through small unmanaged slots that are freed in finally blocks, and the
    /// native output buffers are copied into managed memory before they are freed.
    /// </summary>
    internal class CAPISecretEncryptor : IDisposable
    {
        /// <summary>
        /// Native key handle. IntPtr.Zero means no key or already disposed, and that makes
        /// SHA256Hash return null.
        /// </summary>
        private IntPtr state = IntPtr.Zero;

        /// <summary>
        /// Number of in-flight users beyond the owning map. 0 means only the map holds the
        /// encryptor; the Release that takes it below 0 disposes it.
        /// </summary>
        int reservation = 0;

        /// <summary>
        /// Hash of the key material, computed once at construction and used by ImportKey to spot
        /// duplicate keys.
        /// </summary>
        private readonly byte[] sha256Hash;

        /// <summary>
        /// True for 3DES keys. Generated keys set it from useAes, and imported keys take it from a
        /// flag returned by the native call.
        /// </summary>
        public bool Use3des { get; private set; }

        /// <summary>
        /// Asks the native side for the key hash. pHash receives a pointer to a native buffer and
        /// pHashLen a 32-bit length.
        /// </summary>
        private byte[] GetSHA256Hash()
        {
            IntPtr pHash = IntPtr.Zero, pHashLen = IntPtr.Zero;

            try
            {
                pHash = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
                pHashLen = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                    System.Runtime.InteropServices.Marshal.SizeOf<UInt32>());

                bool bRes = NativeMethods.SEncGetSHA256Hash(state, pHash, pHashLen);
                // The error code is read right after the native call, before any other interop
                // call can overwrite it.
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                if (bRes)
                {
                    IntPtr hashPtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(pHash);
                    int hashLen = System.Runtime.InteropServices.Marshal.ReadInt32(pHashLen);

                    byte[] hash = new byte[hashLen];
                    System.Runtime.InteropServices.Marshal.Copy(hashPtr, hash, 0, hashLen);
                    // The hash buffer belongs to the native side, so it is copied first and then
                    // returned through SEncFreeOutBuf.
                    NativeMethods.SEncFreeOutBuf(hashPtr);

                    return hash;
                }

                // The Win32 error is wrapped as the inner exception, so callers see a crypto error
                // type that DecryptSecret treats as a failed key.
                throw new SecretEncryptionCryptoErrorException("Unable to calculate hash", new System.ComponentModel.Win32Exception(lastError));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pHash);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pHashLen);
            }
        }

        /// <summary>
        /// Frees the native handle if the encryptor is collected without being disposed, for
        /// example when a constructor throws after the handle has been assigned.
        /// </summary>
        ~CAPISecretEncryptor()
        {
            Dispose(false);
        }

        /// <summary>
        /// Guarded on the handle and clears it afterwards, so Dispose, Release and the finalizer
        /// can all run without freeing the handle twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (state != IntPtr.Zero)
            {
                NativeMethods.SEncRelease(state);
                state = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Interlocked keeps the count correct when several threads reserve and release the same
        /// encryptor at once.
        /// </summary>
        public void Reserve()
        {
            // gather add count of to say something is keep referencing this key and it should not be released
            System.Threading.Interlocked.Increment(ref reservation);
        }

        /// <summary>
        /// Dispose happens only when the count goes below zero. Example: an encryption reserves
        /// (1), the key is rotated out through Release(keyId) (0), and the encryption's finally
        /// releases (-1), which disposes the encryptor.
        /// </summary>
        public void Release()
        {
            // if not referenced by any secure strings, the key should be released.
            if (System.Threading.Interlocked.Decrement(ref reservation) < 0)
            {
                Dispose();
            }
        }

        public int ReferenceCount { get { return reservation; } }

        /// <summary>
        /// Generates a new native key. pState is a pointer-sized slot that receives the handle and
        /// is freed in every case.
        /// </summary>
        public CAPISecretEncryptor(bool useAes)
        {
            IntPtr pState = IntPtr.Zero;

            try
            {
                pState = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);

                bool bRes = NativeMethods.SEncGenerate(pState, useAes);
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                if (bRes)
                {
                    state = System.Runtime.InteropServices.Marshal.ReadIntPtr(pState);
                    // If hashing throws here, state is already set, so the finalizer still frees
                    // the native key.
                    sha256Hash = GetSHA256Hash();
                    this.Use3des = !useAes;

                    return;
                }

                throw new SecretEncryptionCryptoErrorException("CAPISecretEncryptor() failed", new System.ComponentModel.Win32Exception(lastError));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pState);
            }
        }

        /// <summary>
        /// Builds an encryptor from exported key bytes. The bytes are copied into unmanaged memory
        /// for the native import, and all three slots are freed in finally.
        /// </summary>
        public CAPISecretEncryptor(byte[] importData)
        {
            IntPtr pImportBuffer = IntPtr.Zero, pState = IntPtr.Zero, pUse3Des = IntPtr.Zero;

            try
            {
                pImportBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(importData.Length);
                System.Runtime.InteropServices.Marshal.Copy(importData, 0, pImportBuffer, importData.Length);

                pState = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
                // A 16-bit slot for the native 3DES flag, read back below with ReadInt16.
                pUse3Des = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Int16));

                bool bRes = NativeMethods.SEncImport(pImportBuffer, (uint)(importData.Length), pState, pUse3Des);
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                if (bRes)
                {
                    state = System.Runtime.InteropServices.Marshal.ReadIntPtr(pState);
                    sha256Hash = GetSHA256Hash();
                    // Any nonzero value means 3DES.
                    Use3des = System.Runtime.InteropServices.Marshal.ReadInt16(pUse3Des) != 0;

                    return;
                }

                throw new SecretEncryptionCryptoErrorException("CAPISecretEncryptor(importBuf) failed", new System.ComponentModel.Win32Exception(lastError));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pImportBuffer);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pState);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pUse3Des);
            }
        }

        /// <summary>
        /// Returns the key material in a SecretBuffer. The native buffer is handed to
        /// SEncZeroFreeOutBuf together with its length, rather than to SEncFreeOutBuf.
        /// </summary>
        public ISecretBuffer<byte> Export()
        {
            IntPtr pBuf = IntPtr.Zero, pLen = IntPtr.Zero;

            try
            {
                pBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
                pLen = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                    System.Runtime.InteropServices.Marshal.SizeOf<UInt32>());

                bool bRes = NativeMethods.SEncExport(state, pBuf, pLen);
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                if (bRes)
                {
                    var expPtr = IntPtr.Zero;
                    int expLen = 0;
                    try
                    {
                        expPtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(pBuf);
                        expLen = System.Runtime.InteropServices.Marshal.ReadInt32(pLen);

                        // The buffer is sized to exactly the byte count reported by the native
                        // side and filled by copying from the native pointer.
                        var expBuffer = new SecretBuffer<byte>(expLen);
                        var expBytes = ((ISecretBuffer<byte>)expBuffer).GetBuffer();
                        System.Runtime.InteropServices.Marshal.Copy(expPtr, expBytes, 0, expLen);

                        return expBuffer;
                    }
                    finally
                    {
                        if (expPtr != IntPtr.Zero)
                        {
                            // Skipped if reading the pointer failed, so the release never receives
                            // IntPtr.Zero.
                            NativeMethods.SEncZeroFreeOutBuf(expPtr, (uint)expLen);
                        }
                    }
                }

                throw new SecretEncryptionCryptoErrorException("CAPISecretEncryptor.Export() failed", new System.ComponentModel.Win32Exception(lastError));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuf);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(pLen);
            }
        }

        /// <summary>
        /// Encrypts the UTF-16 text of a SecureString and returns a managed copy of the ciphertext.
        /// A null message returns null before any memory is allocated.
        /// </summary>
        public byte[] Encrypt(System.Security.SecureString message)
        {
            IntPtr pBuf = IntPtr.Zero, pLen = IntPtr.Zero, pEncryptLen = IntPtr.Zero;

            if (message == null)
            {
                return null;
            }

            try
            {
                // Copies the secret into unmanaged memory as UTF-16. The finally block clears and
                // frees this copy with ZeroFreeGlobalAllocUnicode.
                pBuf = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(message);
                // The byte length is two per UTF-16 code unit. Example: a 5-character secret
                // becomes 10 bytes.
                var msgLen = message.Length * 2;

                pLen = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
                pEncryptLen = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                    System.Runtime.InteropServices.Marshal.SizeOf<UInt32>());

                // pLen receives the pointer to the ciphertext and pEncryptLen receives its byte
                // length.
                bool bRes = NativeMethods.SEncEncrypt(state, pBuf, (uint)(msgLen), pLen, pEncryptLen);
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                if (bRes)
                {
                    var encryptedPtr = IntPtr.Zero;

                    try
                    {
                        encryptedPtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(pLen);
                        var encryptLen = System.Runtime.InteropServices.Marshal.ReadInt32(pEncryptLen);

                        var encryptedData = new byte[encryptLen];
                        System.Runtime.InteropServices.Marshal.Copy(encryptedPtr, encryptedData, 0, encryptLen);

                        return encryptedData;
                    }
                    finally
                    {
                        if (encryptedPtr != IntPtr.Zero)
                        {
                            // The ciphertext buffer is native output, so it is freed after the
                            // managed copy is made.
                            NativeMethods.SEncFreeOutBuf(encryptedPtr);
                        }
                    }
                }

                throw new SecretEncryptionCryptoErrorException("CAPISecretEncryptor.Encrypt() failed", new System.ComponentModel.Win32Exception(lastError));
            }
            finally 
            {
                if (pBuf != IntPtr.Zero)
                {
                    System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(pBuf);
                }
                
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pLen);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(pEncryptLen);
            }
        }

        /// <summary>
        /// Decrypts a blob into a SecureString. A null blob returns null. A native failure throws
        /// SecretEncryptionCryptoErrorException, which DecryptSecret catches so it can try the next
        /// key.
        /// </summary>
        public SecureString Decrypt(byte[] blob)
        {
            IntPtr pBlobBuf = IntPtr.Zero, pDataLen = IntPtr.Zero, pTextLen = IntPtr.Zero;

            if (blob == null)
            {
                return null;
            }

            try
            {
                pBlobBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(blob.Length);
                pDataLen = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size);
                pTextLen = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                    System.Runtime.InteropServices.Marshal.SizeOf<uint>());

                // The ciphertext is copied into unmanaged memory because the native call takes a
                // pointer and a length.
                System.Runtime.InteropServices.Marshal.Copy(blob, 0, pBlobBuf, blob.Length);

                // pDataLen receives the plaintext pointer and pTextLen receives its length in
                // bytes.
                bool bRes = NativeMethods.SEncDecrypt(state, pBlobBuf, (uint)(blob.Length), pDataLen, pTextLen);
                int lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

                if (bRes)
                {
                    var pPlainText = IntPtr.Zero;
                    int textLen = 0;
                    try
                    {
                        pPlainText = System.Runtime.InteropServices.Marshal.ReadIntPtr(pDataLen);
                        textLen = System.Runtime.InteropServices.Marshal.ReadInt32(pTextLen);
                        // Converts bytes to UTF-16 characters. Example: 10 bytes give 5
                        // characters, and an odd trailing byte is dropped.
                        var charCount = textLen / sizeof(char);
                        using (var decryptedText = new SecretStringBuffer(charCount))
                        {
                            var decryptedBytes = decryptedText.GetBuffer();
                            // Copies charCount elements into the buffer from SecretStringBuffer
                            // before it is turned into a SecureString.
                            System.Runtime.InteropServices.Marshal.Copy(pPlainText, decryptedBytes, 0, charCount);
                            return decryptedText.AsSecureString;
                        }
                    }
                    finally
                    {
                        if (pPlainText != IntPtr.Zero)
                        {
                            // The original byte length, not the character count, is passed back
                            // when the plaintext buffer is released.
                            NativeMethods.SEncZeroFreeOutBuf(pPlainText, (uint)textLen);
                        }
                    }
                }

                throw new SecretEncryptionCryptoErrorException("CAPISecretEncryptor.Decrypt() failed", new System.ComponentModel.Win32Exception(lastError));
            }
            finally 
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pBlobBuf);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(pDataLen);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(pTextLen);
            }    
        }

        /// <summary>
        /// Returns null once the native handle has been disposed. Two disposed encryptors therefore
        /// both report null hashes.
        /// </summary>
        public byte[] SHA256Hash
        {
            get
            {
                if (state != IntPtr.Zero)
                {
                    return sha256Hash;
                }

                return null;
            }
        }
    }

    [Serializable]
    public class SecretEncryptionException : Exception
    {
        /// <summary>
        /// The constructors are protected, so only derived exception types can be created.
        /// </summary>
        protected SecretEncryptionException(string message)
            : base(message)
        {
        }

        protected SecretEncryptionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class SecretEncryptionCryptoErrorException : SecretEncryptionException
    {
        /// <summary>
        /// Thrown for native key, hash, export, encrypt and decrypt failures, usually with the
        /// Win32 error as the inner exception.
        /// </summary>
        public SecretEncryptionCryptoErrorException(string message) : base(message)
        {
        }

        public SecretEncryptionCryptoErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
