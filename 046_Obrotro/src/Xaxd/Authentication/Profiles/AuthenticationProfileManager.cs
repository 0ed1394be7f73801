using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Evretor.Authentication.Profiles;


namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    /// Process-wide singleton reached through Instance; the constructor is private, so stores are
    /// registered only by the constructor below.
    /// </summary>
    public sealed class AuthenticationProfileManager : IDisposable
    {
        private static volatile bool _disposed;
        /// <summary>
        /// Store names compare case-insensitively, so "Local" and "local" name the same store.
        /// </summary>
        private readonly ConcurrentDictionary<string, IAuthenticationProfileStore> _stores = new ConcurrentDictionary<string, IAuthenticationProfileStore>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Lazy uses its default thread-safe mode, so the constructor runs once even when several
        /// threads read Instance at the same time.
        /// </summary>
        private static volatile Lazy<AuthenticationProfileManager> _instance = new Lazy<AuthenticationProfileManager>(() => new AuthenticationProfileManager());

        #region "Constructors"

        private AuthenticationProfileManager()
        {
            // "local" is registered on every platform as an unencrypted store.
            _stores.TryAdd("local", new LocalAuthenticationProfileStore("local", false));
            
            /* Add the net SDK encrypted store name as an internal store */
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {                
                // The encrypted store exists only on Windows; elsewhere
                // GetStore("netsdk_encrypted_local") throws ProfileStoreNotFoundException.
                _stores.TryAdd("netsdk_encrypted_local",
                    new LocalAuthenticationProfileStore("netsdk_encrypted_local", true));
            }
        }

        #endregion

        #region "Properties"

        public IEnumerable<string> Stores => _stores.Keys;

        /// <summary>
        /// Returns an instance of <see cref="AuthenticationProfileManager"/>.
        /// </summary>
        public static AuthenticationProfileManager Instance => _instance.Value;

        #endregion

        #region "Public methods"

        /// <summary>
        ///     Returns a list of <see cref="ProfileStore"/>
        /// </summary>
        /// <returns>a list of <see cref="ProfileStore"/>.</returns>
        public IReadOnlyList<ProfileStore> GetStores()
        {
            // Builds new ProfileStore objects on each call, so changing the returned items does
            // not touch the registered stores.
            return _stores.Select(s => new ProfileStore
            {
                IsEncrypted = s.Value.IsEncrypted,
                Location = s.Value.Location,
                Name = s.Value.Name
            }).ToList();
        }

        /// <summary>
        /// Returns <see cref="IAuthenticationProfileStore"/>
        /// </summary>
        /// <param name="storeName">the store name</param>
        /// <returns>The <see cref="IAuthenticationProfileStore"/></returns>
        /// <exception cref="ArgumentNullException">If the store name is null or empty.</exception>
        /// <exception cref="ProfileStoreNotFoundException">If the store name cannot be found.</exception>
        public IAuthenticationProfileStore GetStore(string storeName)
        {
            // An empty name also raises ArgumentNullException, not ArgumentException.
            return string.IsNullOrEmpty(storeName) ? throw new ArgumentNullException(nameof(storeName)) : GetStoreInternal(storeName);
        }

        /// <summary>
        /// Removes and disposes all stores.
        /// </summary>
        public void Clear()
        {
            // Keys are copied first so the loop does not walk the dictionary it removes from.
            // TryRemove means that when callers race, only the one that removed a store disposes
            // it.
            foreach (var storeName in _stores.Keys.ToList())
                if (_stores.TryRemove(storeName, out var store))
                    store.Dispose();

            _stores.Clear();
        }

        /// <summary>
        /// Releases resources associated with this type.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// Releases resources associated with this type.
        /// </summary>
        /// <param name="disposing">Indicates whether user generated code is allowed to clean-up managed resources.</param>
        private static void Dispose(bool disposing)
        {
            // _disposed is static, so once the singleton is disposed every later Dispose call
            // returns here.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                foreach (var store in _instance.Value._stores)
                    store.Value.Dispose();
                _instance.Value.Clear();

                _instance = null;
            }

            _disposed = true;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private IAuthenticationProfileStore GetStoreInternal(string storeName)
        {
            // Throws rather than returning null, so callers never receive a null store.
            if (!_stores.TryGetValue(storeName, out var store))
            {
                throw new ProfileStoreNotFoundException($"The specified store '{storeName}' cannot be located");
            }
            return store;
        }

        #endregion
    }
}
