using System;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// A registry key behind an interface, so registry code can be tested without the Windows
    /// registry. Opening a missing subkey gives null.
    /// </summary>
    public interface IRegistryKey : IDisposable
    {
        string Name { get; }

        IRegistryKey CreateSubkey(string name);

        IRegistryKey OpenSubkey(string subkeyName);

        IRegistryKey OpenSubkey(string subkeyName, bool writable);

        object GetValue(string valueName);

        object GetValue(string valueName, object defaultValue);

        object GetValue(string valueName, object defaultValue, RegistryValueOptions options);

        RegistryValueKind GetValueKind(string valueName);

        void SetValue(string valueName, object value);

        void SetValue(string valueName, object value, RegistryValueKind valueKind);

        void DeleteValue(string valueName);

        void DeleteSubkey(string subkeyName);

        void DeleteSubkeyTree(string subkeyName);

        string[] GetSubkeyNames();

        string[] GetValueNames();

        /// <summary>
        /// Blocks until the key changes as filter says (true), or until AbortWait or Close is
        /// called (false).
        /// </summary>
        bool WaitForKeyValuesChange(bool watchSubtree, RegistryNotifyFilters filter);

        void AbortWait();

        void Close();
    }
}
