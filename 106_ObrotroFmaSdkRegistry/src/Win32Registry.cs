using System;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Provides a general implementation of <see cref="IRegistry"/> using a static <see cref="Microsoft.Win32.Registry"/> class.
    /// </summary>
    /// <remarks>This class is used by <see cref="RegistryAccess"/> to access the registry hives.</remarks>
    public class Win32Registry : IRegistry, IDisposable
    {
        /// <summary>
        /// Each hive key is created on first access, kept for the life of this instance, and
        /// disposed in Dispose.
        /// </summary>
        private IRegistryKey classesRoot;
        private IRegistryKey currentConfig;
        private IRegistryKey currentUser;
        /// <summary>
        /// Nothing in this class ever assigns this field, so the null check in Dispose always skips
        /// it.
        /// </summary>
        private IRegistryKey dynamicData;
        private IRegistryKey localMachine;
        private IRegistryKey performanceData;
        private IRegistryKey users;
        /// <summary>
        /// Gets a <see cref="IRegistryKey"/> object that represents the HKEY_CLASSES_ROOT base key.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        public IRegistryKey ClassesRoot
        {
            // This lazy creation takes no lock, so two threads reading it for the first time could
            // each create a key and one of them would never be disposed.
            get
            {
                if (this.classesRoot == null)
                {
                    this.classesRoot = new Win32RegistryKey(RegistryRoot.ClassesRoot);
                }

                return this.classesRoot;
            }
        }

        /// <summary>
        /// Gets a <see cref="IRegistryKey"/> object that represents the HKEY_CURRENT_CONFIG base key.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        public IRegistryKey CurrentConfig
        {
            get
            {
                if (this.currentConfig == null)
                {
                    this.currentConfig = new Win32RegistryKey(RegistryRoot.CurrentConfig);
                }

                return this.currentConfig;
            }
        }

        /// <summary>
        /// Gets a <see cref="IRegistryKey"/> object that represents the HKEY_CURRENT_USER base key.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        public IRegistryKey CurrentUser
        {
            get
            {
                if (this.currentUser == null)
                {
                    this.currentUser = new Win32RegistryKey(RegistryRoot.CurrentUser);
                }

                return this.currentUser;
            }
        }

        /// <summary>
        /// Gets a <see cref="IRegistryKey"/> object that represents the HKEY_LOCAL_MACHINE base key.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        public IRegistryKey LocalMachine
        {
            // Callers that dispose this instance also dispose the key returned here, so a key
            // obtained from it must not be used afterwards.
            get
            {
                if (this.localMachine == null)
                {
                    this.localMachine = new Win32RegistryKey(RegistryRoot.LocalMachine);
                }

                return this.localMachine;
            }
        }

        /// <summary>
        /// Gets a <see cref="IRegistryKey"/> object that represents the HKEY_PERFORMANCE_DATA base key.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        public IRegistryKey PerformanceData
        {
            get
            {
                if (this.performanceData == null)
                {
                    this.performanceData = new Win32RegistryKey(RegistryRoot.PerformanceData);
                }

                return this.performanceData;
            }
        }

        /// <summary>
        /// Gets a <see cref="IRegistryKey"/> object that represents the HKEY_USERS base key.
        /// </summary>
        /// <remarks>This property is read-only.</remarks>
        public IRegistryKey Users
        {
            get
            {
                if (this.users == null)
                {
                    this.users = new Win32RegistryKey(RegistryRoot.Users);
                }

                return this.users;
            }
        }

        /// <summary>
        /// Retrieves the value associated with the specified name, in the specified registry key. If the name is not found in the specified key, returns a default value that you provide,
        /// or null if the specified key does not exist.
        /// </summary>
        /// <param name="keyName">The fully-qualified name of the registry key, such as "HKEY_CURRENT_USER\MyKey". Any slash (\) in the name specifies a subkey.
        /// The base key name must be one of the following:
        /// <para>- HKEY_CLASSES_ROOT (or HKCR)</para>
        /// <para>- HKEY_CURRENT_USER (or HKCU)</para>
        /// <para>- HKEY_LOCAL_MACHINE (or HKLM)</para>
        /// <para>- HKEY_USERS (or HKU)</para>
        /// <para>- HKEY_CURRENT_CONFIG</para>
        /// </param>
        /// <param name="valueName">The name of the registry value to retrieve. This string is not case-sensitive.</param>
        /// <param name="defaultValue">The value to return if valueName does not exist.</param>
        /// <returns>-</returns>
        /// <exception cref="System.Security.SecurityException">The user does not have the permissions required to read from the key.</exception>
        public object GetValue(string keyName, string valueName, object defaultValue)
        {
            // These static registry calls open and close their own keys and do not use the cached
            // hive keys above.
            return Microsoft.Win32.Registry.GetValue(keyName, valueName, defaultValue);
        }

        /// <summary>
        /// Sets the specified name/value pair on the specified registry key. If the specified key does not exist, it is created.
        /// </summary>
        /// <param name="keyName">The fully-qualified name of the registry key; the root key must be a valid <see cref="Microsoft.Win32.RegistryHive"/> value encoded in the string,
        /// for example "HKEY_CURRENT_USER\MyKey". Any slashes (\) that appear denote subkeys.</param>
        /// <param name="valueName">The name of the value whose value is to be changed.</param>
        /// <param name="value">The new value of the <I>valueName</I> value.</param>
        /// <exception cref="System.Security.SecurityException">The user does not have the permissions required to set the key.</exception>
        public void SetValue(string keyName, string valueName, object value)
        {
            // The key is created if it does not exist. The value kind is inferred from the runtime
            // type of the value.
            Microsoft.Win32.Registry.SetValue(keyName, valueName, value);
        }

        /// <summary>
        /// Sets the specified name/value pair on the specified registry key and registry value type. If the specified key does not exist, it is created.
        /// </summary>
        /// <param name="keyName">The fully-qualified name of the registry key; the root key must be a valid <see cref="Microsoft.Win32.RegistryHive"/> value encoded in the string,
        /// for example "HKEY_CURRENT_USER\MyKey". Any slashes (\) that appear denote subkeys.</param>
        /// <param name="valueName">The name of the value whose value is to be changed.</param>
        /// <param name="value">The new value of the <I>valueName</I> value.</param>
        /// <param name="valueKind">The registry data type to use when storing the data.</param>
        /// <exception cref="System.Security.SecurityException">The user does not have the permissions required to set the key.</exception>
        public void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind)
        {
            Microsoft.Win32.Registry.SetValue(keyName, valueName, value, valueKind);
        }

        /// <summary>
        /// Releases the registry keys held by this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method disposes the object.
        /// </summary>
        /// <param name="disposing">True to cause the object to dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed disposal is done. There is no finalizer, so the false branch does
            // nothing.
            if (disposing)
            {
                // Dispose all our RegistryKeys
                if (this.classesRoot != null)
                {
                    // Each field is set to null after disposal, so calling Dispose a second time
                    // does nothing and a later property access would create a fresh key.
                    this.classesRoot.Dispose();
                    this.classesRoot = null;
                }

                if (this.currentConfig != null)
                {
                    this.currentConfig.Dispose();
                    this.currentConfig = null;
                }

                if (this.currentUser != null)
                {
                    this.currentUser.Dispose();
                    this.currentUser = null;
                }

                if (this.dynamicData != null)
                {
                    this.dynamicData.Dispose();
                    this.dynamicData = null;
                }

                if (this.localMachine != null)
                {
                    this.localMachine.Dispose();
                    this.localMachine = null;
                }

                if (this.performanceData != null)
                {
                    this.performanceData.Dispose();
                    this.performanceData = null;
                }

                if (this.users != null)
                {
                    this.users.Dispose();
                    this.users = null;
                }
            }
        }
    }
}
