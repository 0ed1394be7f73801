using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// The registry hives and the static value calls, behind an interface so that
    /// <see cref="RegistryAccess"/> can be given another registry in tests.
    /// </summary>
    public interface IRegistry
    {
        IRegistryKey ClassesRoot { get; }

        IRegistryKey CurrentConfig { get; }

        IRegistryKey CurrentUser { get; }

        IRegistryKey LocalMachine { get; }

        IRegistryKey PerformanceData { get; }

        IRegistryKey Users { get; }

        object GetValue(string keyName, string valueName, object defaultValue);

        void SetValue(string keyName, string valueName, object value);

        void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind);
    }
}
