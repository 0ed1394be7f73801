/*
 * Wraps one registry key as an IRegistryKey by holding two handles to it. A .NET RegistryKey
 * serves the value, subkey-name and delete calls, and a native handle opened through RegOpenKeyEx
 * serves RegNotifyChangeKeyValue for change waits. Root keys come from the RegistryRoot
 * constructor. CreateSubkey and OpenSubkey open both handles for the same path and pair them
 * through WrapRegistryKey. Most members take lockObject and call CheckDisposed first, so after
 * Close or Dispose they throw ObjectDisposedException. WaitForKeyValuesChange blocks outside the
 * lock, so Close and AbortWait can wake a waiting thread.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Registry
{
    internal class Win32RegistryKey : IRegistryKey, IDisposable
    {
        private readonly RegistryKey key;
        /// <summary>
        /// This handle is used only for change notification. For roots it does not own the
        /// predefined handle; for subkeys it owns the handle that RegOpenKeyEx returned.
        /// </summary>
        private NativeMethods.SafeRegistryHandle nativeKeyHandle;
        private bool isDisposed;
        /// <summary>
        /// Close signals this event to end a wait. AbortWait signals it and then swaps in a fresh,
        /// unsignalled event.
        /// </summary>
        private ManualResetEvent closeEvent = new ManualResetEvent(false);
        /// <summary>
        /// Guards key, nativeKeyHandle, isDisposed and closeEvent. Monitor locks are reentrant, so
        /// Dispose can call Close while it holds this lock.
        /// </summary>
        private readonly object lockObject = new object();

        internal Win32RegistryKey(RegistryRoot root)
        {
            RegistryKey key;
            NativeMethods.SafeRegistryHandle nativeKey;
            // Each root pairs the static .NET key with the matching predefined native handle. The
            // handle is created with ownsHandle false, so releasing the wrapper never calls
            // RegCloseKey on a predefined root.
            switch (root)
            {
                case RegistryRoot.ClassesRoot:
                    key = Microsoft.Win32.Registry.ClassesRoot;
                    nativeKey = new NativeMethods.SafeRegistryHandle(
                        NativeMethods.HKEY_CLASSES_ROOT, false);
                    break;

                case RegistryRoot.CurrentConfig:
                    key = Microsoft.Win32.Registry.CurrentConfig;
                    nativeKey = new NativeMethods.SafeRegistryHandle(
                        NativeMethods.HKEY_CURRENT_CONFIG, false);
                    break;

                case RegistryRoot.CurrentUser:
                    key = Microsoft.Win32.Registry.CurrentUser;
                    nativeKey = new NativeMethods.SafeRegistryHandle(
                        NativeMethods.HKEY_CURRENT_USER, false);
                    break;

                // DynamicData is rejected before any handle is created.
                case RegistryRoot.DynamicData:
                    throw new ArgumentOutOfRangeException(
                        "root", root, "DynamicData is not supported");

                case RegistryRoot.LocalMachine:
                    key = Microsoft.Win32.Registry.LocalMachine;
                    nativeKey = new NativeMethods.SafeRegistryHandle(
                        NativeMethods.HKEY_LOCAL_MACHINE, false);
                    break;

                case RegistryRoot.PerformanceData:
                    key = Microsoft.Win32.Registry.PerformanceData;
                    nativeKey = new NativeMethods.SafeRegistryHandle(
                        NativeMethods.HKEY_PERFORMANCE_DATA, false);
                    break;

                case RegistryRoot.Users:
                    key = Microsoft.Win32.Registry.Users;
                    nativeKey = new NativeMethods.SafeRegistryHandle(
                        NativeMethods.HKEY_USERS, false);
                    break;

                // Values outside the enum land here, such as an integer 7 cast to RegistryRoot.
                default:
                    throw new ArgumentException("Unrecognised registry root", "root");
            }

            // Error if Registry.* property value is null.
            this.key = key ?? throw new ArgumentOutOfRangeException(
                            "root", root, "Registry Root not found");
            this.nativeKeyHandle = nativeKey;
        }

        /// <summary>
        /// Reached only through WrapRegistryKey, which already guarantees that both handles are
        /// non-null.
        /// </summary>
        private Win32RegistryKey(RegistryKey key, NativeMethods.SafeRegistryHandle nativeKey)
        {
            this.key = key ?? throw new ArgumentNullException("key");
            this.nativeKeyHandle = nativeKey ?? throw new ArgumentNullException("nativeKey");
        }

        /// <summary>
        /// Returns null unless both handles are present; OpenSubkey relies on this to report a
        /// missing subkey as null.
        /// </summary>
        private static Win32RegistryKey WrapRegistryKey(RegistryKey subKey, NativeMethods.SafeRegistryHandle nativeSubKey)
        {
            if (subKey != null && nativeSubKey != null)
            {
                return new Win32RegistryKey(subKey, nativeSubKey);
            }

            return null;
        }

        #region IRegistryKey Members
        public IRegistryKey CreateSubkey(string name)
        {
            // An empty name returns this same instance, so closing or disposing the result also
            // closes this key.
            if (string.IsNullOrEmpty(name))
            {
                return this;
            }

            lock (this.lockObject)
            {
                this.CheckDisposed();

                // The managed call creates the key if it is absent, so the native open that
                // follows finds it.
                RegistryKey subKey = this.key.CreateSubKey(name);

                uint result = NativeMethods.RegOpenKeyEx(
                    this.nativeKeyHandle,
                    name,
                    0,
                    NativeMethods.RegistryAccessRights.Read,
                    out NativeMethods.SafeRegistryHandle nativeSubkey);

                // A non-zero result is the Win32 error code, and it is reported in the exception
                // message.
                if (result != 0)
                {
                    throw new ArgumentException(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "Native registry subkey '{0}' open failed: {1}",
                                name,
                                result),
                            "name");
                }

                return Win32RegistryKey.WrapRegistryKey(subKey, nativeSubkey);
            }
        }

        public IRegistryKey OpenSubkey(string subkeyName)
        {
            return OpenSubkey(subkeyName, false);
        }

        public IRegistryKey OpenSubkey(string subkeyName, bool writable)
        {
            if (string.IsNullOrEmpty(subkeyName))
            {
                return this;
            }

            lock (this.lockObject)
            {
                this.CheckDisposed();

                if (writable)
                {
                    StaticLogHelper.TraceEntryExit("RegistryKey.OpenSubkey, open writable, key is '{0}', subkey is '{1}'", key.Name, subkeyName);
                }
                
                // OpenSubKey returns null for a missing subkey; the native open is then skipped
                // and the method returns null.
                RegistryKey subKey = this.key.OpenSubKey(subkeyName, writable);
                NativeMethods.SafeRegistryHandle nativeSubkey = null;
                if (subKey != null)
                {
                    // The native handle is opened with Read rights even when writable is true,
                    // because it is only used for change notification.
                    uint result = NativeMethods.RegOpenKeyEx(
                        this.nativeKeyHandle,
                        subkeyName,
                        0,
                        NativeMethods.RegistryAccessRights.Read,
                        out nativeSubkey);

                    if (result != 0)
                    {
                        StaticLogHelper.TraceErr("RegistryKey.OpenSubkey failed, key is '{0}', subkey is '{1}', native error {2} ", key.Name, subkeyName, result);
                        throw new ArgumentException(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "Native registry subkey '{0}' of '{1}' open failed: {2}",
                                subkeyName,
                                key.Name,
                                result),
                            "subkeyName");
                    }
                    else
                    {
                        StaticLogHelper.TraceMsg("RegistryKey.OpenSubkey success, key is '{0}', subkey is '{1}'", key.Name, subkeyName);
                    }
                }

                return Win32RegistryKey.WrapRegistryKey(subKey, nativeSubkey);
            }
        }

        public object GetValue(string valueName)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetValue(valueName);
            }
        }

        public object GetValue(string valueName, object defaultValue)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetValue(valueName, defaultValue);
            }
        }

        public object GetValue(string valueName, object defaultValue, RegistryValueOptions options)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetValue(valueName, defaultValue, options);
            }
        }

        public RegistryValueKind GetValueKind(string valueName)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetValueKind(valueName);
            }
        }

        public void SetValue(string valueName, object value)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                this.key.SetValue(valueName, value);
            }
        }

        public void SetValue(string valueName, object value, RegistryValueKind valueKind)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                this.key.SetValue(valueName, value, valueKind);
            }
        }

        public void DeleteValue(string valueName)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                this.key.DeleteValue(valueName);
            }
        }

        public void DeleteSubkey(string subkeyName)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                this.key.DeleteSubKey(subkeyName);
            }
        }

        public void DeleteSubkeyTree(string subkeyName)
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                this.key.DeleteSubKeyTree(subkeyName);
            }
        }

        /// <summary>
        /// Wakes any thread in WaitForKeyValuesChange with a false result without closing the key.
        /// Each wait captures the current event under the lock, so the replacement releases only
        /// waits already in progress, and later waits start clear.
        /// </summary>
        public void AbortWait()
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                this.closeEvent.Set();
                this.closeEvent = new ManualResetEvent(false);
            }
        }

        public void Close()
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();
                StaticLogHelper.TraceEntryExit("Win32RegistryKey.Close() for '{0}'", this.key.Name);

                // We own this SafeRegistryHandle wrapper.  Setting it to null will cause it to be collected,
                // which will call Close on the underlying handle.  We need to close this wrapper, because
                // this wrapper was obtained from the "native method" RegOpenKeyEx which means we owned the
                // native handle that was created for the wrapper.  So we're relinquishing our right to use
                // this wrapper, which is fine because this method is about to close the key, and after that
                // call nobody else can validly use this object anyway.
                this.nativeKeyHandle = null;

                // We don't own this RegistryKey wrapper, .NET does.  All we can choose to do is tell .NET
                // to close it.  .NET will still call this.Dispose at some point, just to add some complexity.
                this.key.Close();

                // From here on, members that call CheckDisposed throw, and Dispose does not call
                // Close again.
                this.isDisposed = true;
                // Waiters see WaitAny index 0, which is reported as false. Unlike in AbortWait,
                // this event is left signalled, so no wait can start afterwards anyway.
                this.closeEvent.Set();
            }
        }

        public bool WaitForKeyValuesChange(bool watchSubtree, RegistryNotifyFilters filter)
        {
            string name;
            // A fresh auto-reset event per call receives the notification registered below.
            AutoResetEvent waitEvent = new AutoResetEvent(false);
            int result;
            WaitHandle[] waitHandles;
            bool returnVal;

            lock (this.lockObject)
            {
                this.CheckDisposed();

                name = this.key.Name;
                StaticLogHelper.TraceEntryExit("WaitForKeyValuesChange for registry key '{0}'",
                                 name);

                // This may throw ArgumentException or InvalidComObjectException, if the key has been closed.
                uint nativeResult = this.nativeKeyHandle.RegNotifyChangeKeyValue(
                    watchSubtree, filter, waitEvent, true);
                // The registration is asynchronous: the call returns at once, and waitEvent is
                // signalled on the next matching change. A deleted key gets its own exception type
                // so callers can tell it apart.
                if (nativeResult != 0)
                {
                    if (nativeResult == NativeMethods.ERROR_KEY_DELETED)
                    {
                        throw new RegKeyDeletedException(
                            "Failed to monitor for Registry Change. Encountered system error code ERROR_KEY_DELETED");
                    }

                    throw new InvalidOperationException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Failed to monitor for Registry Change, error {0}",
                            nativeResult));
                }

                // The handle order fixes what WaitAny's index means: 0 is close or abort, 1 is a
                // change. The lock is released after this block so Close and AbortWait can take it
                // while this thread waits.
                waitHandles = new WaitHandle[] { this.closeEvent, waitEvent };
            }

            // We are going to wait for a change in the key's values,
            // but we also want to allow either the key to be manually closed,
            // or this thread to be aborted.  So wait for either of those to occur.

            do
            {
                // We don't wait for Timeout.Infinite, because WaitHandle.WaitAny() can only handle 64
                // handles at a time.  We need 2 here, so theoretically we could wait for Infinite.
                // But we still want to implement the crash recovery.  Given that registry changes
                // should be rare, it's not worth it to keep managing this thread, so we just use
                // a timeout interval.  We have logic to check the result, and if a premature timeout
                // occurs, we start another wait.
                result = WaitHandle.WaitAny(waitHandles, 10 * 1000);
            }
            while (result == WaitHandle.WaitTimeout);

            // The loop ends only on a signal. True means the key's values changed; false means
            // Close or AbortWait ran.
            returnVal = (result == 1);

            StaticLogHelper.TraceEntryExit("WaitForKeyValuesChange exit for registry key '{0}', result {1}",
                name,
                returnVal);

            return returnVal;
        }

        public string[] GetSubkeyNames()
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetSubKeyNames();
            }
        }

        public string[] GetValueNames()
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetValueNames();
            }
        }

        public string Name
        {
            get
            {
                lock (this.lockObject)
                {
                    this.CheckDisposed();

                    return this.key.Name;
                }
            }
        }

        /// <summary>
        /// Two wrappers are equal when their RegistryKey objects are equal. Neither the lock nor
        /// the disposed check is taken here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            Win32RegistryKey objAsOne = obj as Win32RegistryKey;
            if (objAsOne == null)
            {
                return false;
            }

            return object.Equals(this.key, objAsOne.key);
        }

        /// <summary>
        /// Unlike Equals, this throws ObjectDisposedException once the key has been closed.
        /// </summary>
        public override int GetHashCode()
        {
            lock (this.lockObject)
            {
                this.CheckDisposed();

                return this.key.GetHashCode();
            }
        }

        public override string ToString()
        {
            lock (this.lockObject)
            {
                // There is no disposed check, so this still returns text after Close.
                return (this.key != null) ? this.key.ToString() : base.ToString();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does work. The key is closed at most once, and closeEvent is
        /// closed and nulled even when Close already ran earlier.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this.lockObject)
                {
                    if (!this.isDisposed)
                    {
                        this.Close();
                        this.isDisposed = true;
                    }

                    if (this.closeEvent != null)
                    {
                        this.closeEvent.Close();
                        this.closeEvent = null;
                    }
                }
            }
        }

        #endregion

        private void CheckDisposed()
        {
            if (this.isDisposed)
            {
                throw new ObjectDisposedException("key");
            }
        }

        private static class NativeMethods
        {
            public const uint ERROR_KEY_DELETED = 1018;

            // Reference: http://msdn.microsoft.com/en-us/library/ms724892(VS.85).aspx
            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern uint RegNotifyChangeKeyValue(
                SafeHandle regKeyHandle,
                [MarshalAs(UnmanagedType.Bool)]bool watchSubtree,
                RegistryNotifyFilters notifyFilter,
                Microsoft.Win32.SafeHandles.SafeWaitHandle eventHandle, // Actually SafeEventHandle, but we're using the WaitHandle we have casted for it
                [MarshalAs(UnmanagedType.Bool)]bool asynchronous);

            // Reference: http://msdn.microsoft.com/en-us/library/ms724897.aspx
            [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern uint RegOpenKeyEx(
                SafeRegistryHandle regKeyHandle,
                [MarshalAs(UnmanagedType.LPWStr)]string subkey,
                uint options,
                RegistryAccessRights accessRights,
                out SafeRegistryHandle subKeyHandle);

            /// <summary>
            /// Predefined roots are sign-extended 32-bit values. The unchecked cast turns
            /// 0x80000000 into -2147483648, which IntPtr widens to 0xFFFFFFFF80000000 in a 64-bit
            /// process, matching how Windows defines these handles.
            /// </summary>
            public static readonly IntPtr HKEY_CLASSES_ROOT = new IntPtr(unchecked((int)0x80000000));
            public static readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));
            public static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));
            public static readonly IntPtr HKEY_USERS = new IntPtr(unchecked((int)0x80000003));
            public static readonly IntPtr HKEY_PERFORMANCE_DATA = new IntPtr(unchecked((int)0x80000004));
            public static readonly IntPtr HKEY_CURRENT_CONFIG = new IntPtr(unchecked((int)0x80000005));

            /// <summary>
            /// Values 0 and -1 count as invalid, so ReleaseHandle runs only for a real handle that
            /// the wrapper owns.
            /// </summary>
            public class SafeRegistryHandle : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
            {
                [DllImport("Advapi32.dll", SetLastError = true)]
                public static extern int RegCloseKey(IntPtr regKeyHandle);

                /// <summary>
                /// The marshaller uses this parameterless constructor for RegOpenKeyEx's out
                /// parameter, so subkey handles own their native handle and ReleaseHandle closes
                /// them.
                /// </summary>
                public SafeRegistryHandle()
                    : base(true)
                {
                }

                public SafeRegistryHandle(IntPtr handle, bool ownsHandle)
                    : base(ownsHandle)
                {
                    this.SetHandle(handle);
                }

                /// <summary>
                /// Returning false for a non-zero code reports a failed release to the runtime.
                /// </summary>
                protected override bool ReleaseHandle()
                {
                    // 0 is returned on success
                    return RegCloseKey(this.handle) == 0;
                }

                /// <summary>
                /// Passes the event's SafeWaitHandle, so the native call signals the managed
                /// WaitHandle directly.
                /// </summary>
                public uint RegNotifyChangeKeyValue(bool watchSubtree, RegistryNotifyFilters notifyFilter, System.Threading.WaitHandle eventHandle, bool asynchronous)
                {
                    return NativeMethods.RegNotifyChangeKeyValue(
                        this,
                        watchSubtree,
                        notifyFilter,
                        eventHandle.SafeWaitHandle,
                        asynchronous);
                }
            }

            // Reference: http://msdn.microsoft.com/en-us/library/ms724878.aspx
            [Flags]
            public enum RegistryAccessRights
            {
                Delete = 0x00010000,
                ReadControl = 0x00020000,
                WriteAccessControl = 0x00040000,
                WriteOwner = 0x00080000,
                Synchronize = 0x00100000,
                QueryValue = 0x00000001,
                SetValue = 0x00000002,
                CreateSubKey = 0x00000004,
                EnumerateSubKey = 0x00000008,
                Notify = 0x00000010,
                CreateLink = 0x00000020,
                Wow6464 = 0x00000100,
                Wow6432 = 0x00000200,
                /// <summary>
                /// Both Wow64 view bits together: 0x100 | 0x200 = 0x300.
                /// </summary>
                Wow64Res = 0x00000300,
                /// <summary>
                /// ReadControl, QueryValue, EnumerateSubKey and Notify: 0x20000 + 0x1 + 0x8 + 0x10
                /// = 0x20019. Notify is the right that RegNotifyChangeKeyValue needs.
                /// </summary>
                Read = 0x00020019,
                /// <summary>
                /// ReadControl, SetValue and CreateSubKey: 0x20000 + 0x2 + 0x4 = 0x20006.
                /// </summary>
                Write = 0x00020006,
            }
        }
    }
}
