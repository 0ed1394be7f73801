using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Threading;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Utility class to help read registry settings with fallback onto a policy settings
    /// </summary>
    [Plugin("Local")]
    public class RegistryAccess : IRegistryAccess, IDisposable
    {
        /// <summary>
        /// This class tracks one configured root path. If the path does not exist yet, it holds the
        /// deepest existing ancestor, and an optional thread watches that key until the full path
        /// appears.
        /// </summary>
        sealed class RegistryRoot : IDisposable
        {
            #region Private fields
            IRegistryKey rootKey;
            readonly string rootPath;
            readonly bool writable;
            Thread watcher;
            readonly RegistryAccess parent;
            bool disposing;
            readonly object lockObject;
            readonly string fullRootpath;
            #endregion

            #region Contructors
            public RegistryRoot(string rootPath, RegistryAccess parent, bool writable)
            {
                // Leading and trailing backslashes and spaces are removed so the path can be
                // joined onto the hive name. For example, "\Soft\App\ " becomes "Soft\App".
                this.rootPath = rootPath.Trim("\\ ".ToCharArray());
                this.writable = writable;
                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("RegistryRoot constructor - root path is '{0}'", this.rootPath);
                this.parent = parent;
                // This upper-case full name is compared with the key's Name to tell whether the
                // real root is open or only an ancestor is.
                this.fullRootpath = (this.parent.registryHiveRoot.Name + "\\" + this.rootPath).ToUpperInvariant();
                this.lockObject = new object();
            }

            #endregion
            #region Public propoerties
            public IRegistryKey RootKey
            {
                get
                {
                    // This returns null while only an ancestor is open, so readers never read
                    // values from the wrong key.
                    lock (this.lockObject)
                    {
                        // only return registry caching was initialized and (under the lock) the registry path didn't change after the registry root was initialized
                        // (see CheckForRoot())
                        if ((null == this.rootKey) || (this.rootKey.Name.ToUpperInvariant() != this.fullRootpath))
                        {
                            return null;
                        }

                        return this.rootKey;
                    }
                }
            }
            #endregion


            #region Public methods
            /// <summary>
            /// Sets the specified name-value 
            /// </summary>
            /// <param name="name">name of registry value</param>
            /// <param name="value">value of registry value</param>
            /// <param name="kind">registry value kind to be used while writing to the registry</param>
            /// <exception cref="System.ArgumentException">thrown if the registry key cannot be accesssed</exception>
            internal void SetValue(string name, object value, RegistryValueKind kind)
            {
                // This opens a separate writable key and does not use the cached rootKey, which
                // may have been opened read-only.
                using (var reg = this.parent.registryHiveRoot.OpenSubkey(this.rootPath, true))
                {
                    if (null == reg)
                    {
                        throw new ArgumentException("root registry key not found");
                    }

                    reg.SetValue(name, value, kind);
                    // The automatic cache is cleared after writing. The read-once cache is left as
                    // it is and keeps old values.
                    this.parent.ClearCache();
                }
            }
            #endregion

            private IRegistryKey OpenNearestKey()
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("OpenNearestKey: entry to open {0}", this.rootPath);
                string currentPath = this.rootPath;
                IRegistryKey rootKey = null;
                // This walks up one path segment at a time until a key opens. If no segment
                // exists, it falls back to the hive root itself, which must never be closed here.
                while (null == rootKey)
                {
                    rootKey = this.parent.registryHiveRoot.OpenSubkey(currentPath, this.writable);
                    if (null == rootKey)
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("OpenNearestKey: open '{0}' failed, step back to parent...", currentPath);
                        int backSlashPos = currentPath.LastIndexOf('\\');
                        if (backSlashPos < 0)
                        {
                            rootKey = this.parent.registryHiveRoot;
                        }
                        else
                        {
                            currentPath = currentPath.Substring(0, backSlashPos);
                        }
                    }
                }
                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("OpenNearestKey: exit, wanted {0}, opened {1}", this.rootPath, rootKey.Name);
                return rootKey;
            }

            private void WatchForRegistryChangeThreadBody()
            {
                bool cacheValid = false;
                bool keyDeleted = false;
                try
                {
                    do
                    {
                        try
                        {
                            // Subkey creation and deletion are always watched so that a missing
                            // root can be noticed when it appears. Value changes matter only once
                            // the real root is open.
                            const RegistryNotifyFilters ChangeRegistryType = RegistryNotifyFilters.Name; // monitor for created or deleted subkeys
                            RegistryNotifyFilters NotifyFilter = ChangeRegistryType;
                            if (rootKey.Name.ToUpperInvariant() == this.fullRootpath)
                            {
                                NotifyFilter |= RegistryNotifyFilters.Values;
                            }

                            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Registry watcher thread sleeping watching {0}", this.rootKey.Name);

                            // This blocks until the registry reports a change. Closing rootKey
                            // from Dispose ends the wait with ObjectDisposedException.
                            if (this.rootKey.WaitForKeyValuesChange(true, NotifyFilter))
                            {
                                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Registry watcher thread woke up");
                                lock (this.lockObject)
                                {
                                    if (rootKey.Name.ToUpperInvariant() == this.fullRootpath)
                                    {
                                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Registry watcher thread clearing cache");
                                        this.parent.ClearCache();
                                    }
                                    else
                                    {
                                        // if any subkey was created that is closer to our registryKey - reopen our new registryKey root
                                        // in which our registryKey is located
                                        IRegistryKey newPath = this.OpenNearestKey();
                                        // A longer name means a deeper key on the way to the root
                                        // was created, so the watch moves down to it. Otherwise
                                        // the newly opened key is not needed and is released.
                                        if (newPath.Name.Length > rootKey.Name.Length)
                                        {
                                            // The hive root is shared with the parent and must not
                                            // be closed here.
                                            if ((null != rootKey) && (rootKey != this.parent.registryHiveRoot))
                                            {
                                                rootKey.Close();
                                            }

                                            this.rootKey = newPath;
                                            //if we reach the end of waiting because our registryKey was created
                                            //we need to come out of the registryKey watcher loop
                                            if (rootKey.Name.ToUpperInvariant() == this.fullRootpath)
                                            {
                                                // Once the real root opens, this thread exits. A
                                                // later CheckForRoot call that asks for a watcher
                                                // starts a new one, which then watches values.
                                                cacheValid = true;
                                            }
                                        }
                                        else
                                        {
                                            if (newPath != this.parent.registryHiveRoot)
                                            {
                                                newPath.Close();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (RegKeyDeletedException)
                        {
                            keyDeleted = true;
                        }
                        catch (ObjectDisposedException)
                        {
                            // reg root closed - expected
                            keyDeleted = true;
                        }
                        catch (Exception e)
                        {
                            // Other errors are logged and the wait is retried, so a failure that
                            // keeps recurring makes the loop spin.
                            StaticLogHelper<StaticFmaLogBuilder>.TraceErr("Registry watcher thread for key {0} failed with exception :\n{1}", this.rootKey.Name, e);
                        }
                    } while (false == this.disposing && false == cacheValid && false == keyDeleted);
                }
                finally
                {
                    lock (this.lockObject)
                    {
                        // signal Dispose so it can proceed to close this.rootKey, otherwise this thread will be the one trying to 
                        // call Watchkey() on a closed registry key
                        Monitor.Pulse(this.lockObject);
                        if (cacheValid || keyDeleted || this.disposing)
                        {
                            // Clearing the thread reference allows CheckForRoot to start a new
                            // watcher later, and tells a Dispose that has not yet waited that
                            // this thread is gone.
                            this.watcher = null;
                        }

                        if (keyDeleted)
                        {
                            // With rootKey null, the next CheckForRoot reopens the nearest key.
                            this.rootKey = null;
                        }
                    }

                    if (keyDeleted || cacheValid)
                    {
                        // Values cached while the root was missing are dropped once it opens.
                        this.parent.ClearCache();
                    }
                }

                StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("Registry watcher thread exits");
            }

            public bool CheckForRoot(bool needWatcher, string watcherName)
            {
                lock (this.lockObject)
                {
                    // An empty path is never opened, so the root stays null.
                    if ((null == this.rootKey) && !string.IsNullOrEmpty(this.rootPath))
                    {
                        this.rootKey = this.OpenNearestKey();
                        if (rootKey.Name.ToUpperInvariant() != this.fullRootpath)
                        {
                            // A missing root always needs a watcher, even for uncached reads, so
                            // that its later creation is noticed.
                            needWatcher = true;
                        }
                    }

                    if ((null == this.watcher) && (null != this.rootKey) && needWatcher)
                    {
                        this.watcher = new Thread(this.WatchForRegistryChangeThreadBody);
                        this.watcher.Name = watcherName;
                        this.watcher.IsBackground = true;
                        this.watcher.Start();
                    }
                }

                // This reads RootKey outside the lock, and RootKey takes the lock again itself. It
                // returns false while only an ancestor is open.
                return null != this.RootKey;
            }

            #region IDisposable Members

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool isDisposing)
            {
                // The flag is set before closing the key, so the watcher loop sees it when its
                // wait fails.
                this.disposing = true;

                if (isDisposing)
                {
                    lock (this.lockObject)
                    {
                        if (null != this.rootKey)
                        {
                            // Closing the key makes the watcher's blocked wait fail. Monitor.Wait
                            // releases the lock so that the watcher's finally block can take it
                            // and pulse.
                            this.rootKey.Close();

                            if (null != this.watcher)
                            {
                                Monitor.Wait(this.lockObject);
                                this.watcher = null;
                            }

                            this.rootKey = null;
                        }
                    }
                }
            }
            #endregion
        }

        #region Private instance variables
        readonly object lockObject;
        /// <summary>
        /// The automatic cache is cleared on every detected change or write. The read-once cache is
        /// cleared only in Initialize.
        /// </summary>
        readonly Dictionary<string, object> automaticValueCache = new Dictionary<string, object>();
        readonly Dictionary<string, object> readOnceValueCache;
        readonly IRegistryKey registryHiveRoot;
        RegistryRoot nonPolicyRoot;
        RegistryRoot policyRoot;
        bool disposing;
        bool initialized;
        /// <summary>
        /// A value name containing either of these strings, ignoring case, has its contents left
        /// out of the trace.
        /// </summary>
        static readonly string[] valuesExcludedFromLogging = new string[] {"PRIVATEKEY", "CONNECTIONSTRING"}; // values do not login to the log. Ever!
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Constructs a RegistryAccess instance of FMA registry HKEY_LOCAL_MACHINE with a Win32Registry as its instance provider.
        /// </summary>
        public RegistryAccess()
            : this(new Win32Registry(), RegistryHive.LocalMachine)
        {
        }

        /// <summary>
        /// Constructs a RegistryAccess instance of RegistryHive with a Win32Registry as its instance provider.
        /// </summary>
        public RegistryAccess(RegistryHive hive)
            : this(new Win32Registry(), hive)
        {
        }

        /// <summary>
        /// Contructs a RegistryAccess instance of RegistryHive using a IRegistry implementation on choice for use purely for testing.
        /// </summary>
        /// <remarks>Internal to allow test cases to make use of it.</remarks>
        internal RegistryAccess(IRegistry registry, RegistryHive hive)
        {
            this.lockObject = new object();
            this.readOnceValueCache = new Dictionary<string, object>();
            // A hive missing from this switch leaves registryHiveRoot null, and any later use of
            // it fails.
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    this.registryHiveRoot = registry.ClassesRoot;
                    break;
                case RegistryHive.CurrentConfig:
                    this.registryHiveRoot = registry.CurrentConfig;
                    break;
                case RegistryHive.CurrentUser:
                    this.registryHiveRoot = registry.CurrentUser;
                    break;
                case RegistryHive.LocalMachine:
                    this.registryHiveRoot = registry.LocalMachine;
                    break;
                case RegistryHive.PerformanceData:
                    this.registryHiveRoot = registry.PerformanceData;
                    break;
                case RegistryHive.Users:
                    this.registryHiveRoot = registry.Users;
                    break;
            }
        }
        #endregion

        #region Public events

        /// <summary>
        /// Indicates that RegistryAccess has cleared its cache
        /// </summary>
        public event EventHandler<EventArgs> CacheCleared;

        /// <summary>
        /// The event is raised outside the lock, so handlers can call back into ReadValue without
        /// deadlocking. Handlers run on the watcher thread.
        /// </summary>
        internal void ClearCache()
        {
            lock (this.lockObject)
            {
                this.automaticValueCache.Clear();
            }

            var cacheCleared = this.CacheCleared;
            if (null != cacheCleared)
            {
                cacheCleared(this, EventArgs.Empty);
            }
        }

        #endregion

        private bool CheckRegRootExistance(RegistryAccessCacheSetting cache)
        {
            if (this.disposing)
            {
                return false; // shutting down lets not rock the boat
            }

            // not Initialized yet (well take default values)
            if (!this.initialized)
            {
                return false;
            }

            // automatically updated values need a watcher on the registry roots
            var thisISASelect = (RegistryAccessCacheSetting.AutomaticUpdate == cache);
            // Asking for AutomaticUpdate starts watchers on both roots. Other cache settings rely
            // on a watcher only when a root is missing.
            var policyRootExist = ((null != this.policyRoot) && this.policyRoot.CheckForRoot(thisISASelect, "Policy Registry Watcher"));
            var rootExist = this.nonPolicyRoot.CheckForRoot(thisISASelect, "Non Policy Registry Watcher");
            // Reads go ahead if either root exists, so a policy root alone is enough.
            return policyRootExist || rootExist;
        }

        /// <summary>
        /// Writes require the non-policy root itself, not an ancestor, and this overload throws
        /// instead of returning a default.
        /// </summary>
        private void CheckRegRootExistance()
        {
            if (this.disposing || !this.initialized)
            {
                throw new InvalidOperationException("Wrong state for registry access");
            }

            // for writing we only care about non-policy root 
            // No need to watch for writing until we pick up policy updates as well
            if (!this.nonPolicyRoot.CheckForRoot(false, "Non Policy Registry Watcher"))
            {
                throw new ArgumentException("registry key not found");
            }
        }

        /// <summary>
        /// Initializes internal management registry instances
        /// </summary>
        /// <param name="registryRootPath">path to the primary registry</param>
        /// <param name="policyRegistryRootPath">if specified defines a secondary registry that overrides any registry setting from primary.
        /// Policy registry should not be set for Dispatcher Service and VDA on the user side, not to opt-out of policies.</param>
        /// <param name="writable">true if creation fo registry keys should be allowed (grants full control over the primary registry root), false no write access</param>
        public void Initialize(string registryRootPath, string policyRegistryRootPath, bool writable)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("RegistryAccess.Initialize enter root='{0}', policy root={1}", registryRootPath, policyRegistryRootPath);

            if (string.IsNullOrEmpty(registryRootPath))
            {
                // Null and empty paths both raise ArgumentNullException.
                throw new ArgumentNullException("registryRootPath");
            }

            if (this.disposing)
            {
                throw new ObjectDisposedException("already disposed");
            }

            if (initialized)
            {
                throw new InvalidOperationException("already initialized");
            }

            // initialize registry root
            this.nonPolicyRoot = new RegistryRoot(registryRootPath, this, writable);
            // initialize policy root (that overrides non-policy root) 
            this.policyRoot = policyRegistryRootPath != null ? new RegistryRoot(policyRegistryRootPath, this, false) : null;

            this.automaticValueCache.Clear();
            this.readOnceValueCache.Clear();
            this.initialized = true;

            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("RegistryAccess.Initialize exit");
        }

        /// <summary>
        /// Get the value of the registry setting for given selector (UNICODE version).
        /// </summary>
        /// <param name="valuePath">path of the value relative to the registry location.
        /// path name is recursive (e.g. specifying "Flags" will retrive value "Flags" in the root key while specifying "Lonely\Folks\Road" will first acceess BrokerRegistry\Lonley\Folks
        /// registry subkey then retrieve "Road" value of string type)
        /// </param>
        /// <param name="cache">cache option, registry values could be cached once or automatically updated with cache refresh</param>
        /// <returns>an object, which contains the property value, with type matching how it's represented in registry. Be prepared to cast the object to the appropriate type. For example,
        /// DWORD key values are read as INTS, not uints.</returns>
        /// <remarks>This api does not allow change notifications registration</remarks>
        public object ReadValue(string valuePath, RegistryAccessCacheSetting cache)
        {
            const string BackSlash = "\\";

            // don't break the boat if unistialized or shutting down
            if (false == this.CheckRegRootExistance(cache))
            {
                return null;
            }

            object val = null;
            Dictionary<string, object> dest = null;

            // save time for repeative queries for a values that don't have updates or defines notification behavior
            if (cache != RegistryAccessCacheSetting.None)
            {
                // UpdateOnce values stay cached until the next Initialize, and changes in the
                // registry never refresh them.
                dest = (cache == RegistryAccessCacheSetting.UpdateOnce) ? this.readOnceValueCache : this.automaticValueCache;
                lock (this.lockObject)
                {
                    // Cached entries are keyed by the exact path string, so different casing
                    // creates a separate entry.
                    if (dest.TryGetValue(valuePath, out val))
                    {
                        return val;
                    }

                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("RegistryAccess.ReadValue: {0} is not in the registry access cache", valuePath);
                }
            }

            // cache miss, go pick up result from the registry
            string[] splitValuePath = valuePath.Split(BackSlash.ToCharArray());
            string valueKeyPart = splitValuePath[splitValuePath.Length - 1];
            string registrySubKeyPart = string.Empty;
            if (splitValuePath.Length > 1)
            {
                registrySubKeyPart = string.Join(BackSlash, splitValuePath, 0, splitValuePath.Length - 1);
            }

            if (null != this.policyRoot)
            {
                if (null != this.policyRoot.RootKey)
                {
                    try
                    {
                        // look at policy first
                        if (false == string.IsNullOrEmpty(registrySubKeyPart))
                        {
                            using (var key = this.policyRoot.RootKey.OpenSubkey(registrySubKeyPart, false))
                            {
                                if (null != key)
                                {
                                    val = key.GetValue(valueKeyPart);
                                }
                            }
                        }
                        else
                        {
                            val = this.policyRoot.RootKey.GetValue(valueKeyPart);
                        }

                        if (null != val)
                        {
                            // A non-null policy value wins and is returned without being cached,
                            // so it is read again on every call.
                            return val;
                        }
                    }
                    catch (ArgumentException argumentException)
                    {
                        // Policy read errors are only logged, and the read falls back to the
                        // non-policy root.
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("RegistryAccess.ReadValue: Failed to get registry item {0} from policy key: \n{1}", valuePath, argumentException);
                    }
                    catch (SecurityException secureException)
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("RegistryAccess.ReadValue: Failed to get registry item {0} from policy key: \n{1}", valuePath, secureException);
                    }
                }
            }

            if (null != this.nonPolicyRoot.RootKey)
            {
                if (false == string.IsNullOrEmpty(registrySubKeyPart))
                {
                    using (var key = this.nonPolicyRoot.RootKey.OpenSubkey(registrySubKeyPart, false))
                    {
                        if (null != key)
                        {
                            val = key.GetValue(valueKeyPart);
                        }
                    }
                }
                else
                {
                    val = this.nonPolicyRoot.RootKey.GetValue(valueKeyPart);
                }
            }

            // A null result is not cached, so missing values are looked up in the registry every
            // time unless the overload with a default is used.
            if ((null != val) && (null != dest))
            {
                lock (this.lockObject)
                {
                    // The name is tested only in upper case with invariant culture, so matching
                    // ignores case.
                    if (Array.Exists(valuesExcludedFromLogging, element => valueKeyPart.ToUpper(CultureInfo.InvariantCulture).Contains(element)))
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("RegistryAccess.ReadValue: adding '{0}' to the registry access cache", valuePath);
                    }
                    else
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("RegistryAccess.ReadValue: adding '{0}' value '{1}' to the registry access cache", valuePath, val);
                    }

                    dest[valuePath] = val;
                }
            }

            return val;
        }

        /// <summary>
        /// Get the value of the registry setting for given selector (UNICODE version). If value does not exist, return given default
        /// </summary>
        /// <param name="valuePath">path of the value relative to the registry location.
        /// path name is recursive (e.g. specifying "Flags" will retrieve the value "Flags" in the root key while specifying "Lonely\Folks\Road" will first acceess BrokerRegistry\Lonley\Folks
        /// registry subkey then retrieve "Road" value of string type)
        /// </param>
        /// <param name="cache">cache option, registry values could be cached once or automatically updated with cache refresh</param>
        /// <param name="defaultValue">default value to return when there is no non-null value</param>
        /// <returns>-</returns>
        /// <remarks>used internally by the ReadValueUnlessDisabled and ReadValueUnlessMissing, etc. WKnown to no break registry cache automatism</remarks>
        public object ReadValue(string valuePath, RegistryAccessCacheSetting cache, object defaultValue)
        {
            if (false == this.CheckRegRootExistance(cache))
            {
                return defaultValue;
            }

            // do a simple read first and return if non-null value is returned
            object registryValue = this.ReadValue(valuePath, cache);

            // The default is cached under the same key as a real value, so later calls with a
            // different default get the first one back until the cache is cleared.
            if (null == registryValue)
            {
                // value does not exist, return default
                registryValue = defaultValue;

                // remember the default to eliminate multiple ReadValue queries
                if (cache != RegistryAccessCacheSetting.None)
                {
                    var dest = (cache == RegistryAccessCacheSetting.UpdateOnce) ? this.readOnceValueCache : this.automaticValueCache;

                    lock (this.lockObject)
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("RegistryAccess.ReadValue: adding {0} default value '{1}' to the registry access cache", valuePath, registryValue);
                        dest[valuePath] = registryValue;
                    }
                }
            }

            return registryValue;
        }

        /// <summary>
        /// Write a value into the non-policy registry. The key holding the value must already exist.
        /// </summary>
        /// <param name="valuePath">path of the value relative to the registry location</param>
        /// <param name="value">value to write</param>
        /// <param name="kind">registry value kind to be used while writing to the registry</param>
        /// <exception cref="System.InvalidOperationException">throws if RegistryAccess was not initialized</exception>
        /// <exception cref="System.ArgumentException">throws if the registry key was not found</exception>
        public void WriteValue(string valuePath, object value, RegistryValueKind kind)
        {
            this.CheckRegRootExistance();

            string[] splitValuePath = valuePath.Split('\\');
            string valueKeyPart = splitValuePath[splitValuePath.Length - 1];
            string registrySubKeyPart = string.Empty;
            if (splitValuePath.Length > 1)
            {
                registrySubKeyPart = string.Join("\\", splitValuePath, 0, splitValuePath.Length - 1);
            }

            if (false == string.IsNullOrEmpty(registrySubKeyPart))
            {
                // RootKey may have been opened read-only, but this opens the subkey for writing
                // and fails if write access was not granted.
                using (var key = this.nonPolicyRoot.RootKey.OpenSubkey(registrySubKeyPart, true))
                {
                    if (null == key)
                    {
                        throw new ArgumentException("registry key not found");
                    }

                    key.SetValue(valueKeyPart, value, kind);
                    this.ClearCache();
                }
            }
            else
            {
                // A value with no subkey goes through the root's own writable open, which also
                // clears the cache.
                this.nonPolicyRoot.SetValue(valueKeyPart, value, kind);
            }
        }

        /// <summary>
        /// Get a list of registry keys (UNICODE version).
        /// </summary>
        /// <returns>An array of names of keys contained in the registry location in the READ_CONTROL|KEY_ENUMERATE_SUB_KEYS|KEY_QUERY_VALUE|KEY_NOTIFY permissions mode.</returns>
        /// <exception cref="System.InvalidOperationException">throws if RegistryAccess was not initialized</exception>
        public string[] GetKeys()
        {
            this.CheckRegRootExistance();
            return this.nonPolicyRoot.RootKey.GetSubkeyNames();
        }

        /// <summary>
        /// Create a key, if one does not already exist. Key is created in the non-policy registry, allowing write access if allowed during Initialize(). Should be used for
        /// keys only. WImplements our "Create only if doesn't exist" policy.
        /// </summary>
        /// <param name="name">name of the key to create, valid on if initialized with writable flag, otherwise exception is thrown on access denied</param>
        /// <exception cref="System.InvalidOperationException">throws if RegistryAccess was not initialized</exception>
        public void CreateKey(string name)
        {
            this.CheckRegRootExistance();
            // This uses the cached RootKey, so creation fails unless Initialize was called with
            // writable set to true.
            this.nonPolicyRoot.RootKey.CreateSubkey(name);
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // The flag is set before the roots are disposed, so new reads return early instead of
            // starting watchers.
            this.disposing = true;

            if (isDisposing)
            {
                // The policy root is disposed first. Each Dispose waits for its own watcher to
                // exit, so by return no watcher thread is still using its key.
                if (null != this.policyRoot)
                {
                    this.policyRoot.Dispose();
                    this.policyRoot = null;
                }

                if (null != this.nonPolicyRoot)
                {
                    this.nonPolicyRoot.Dispose();
                    this.nonPolicyRoot = null;
                }
            }
        }

        #endregion
    }
}
