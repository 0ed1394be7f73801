using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Reads settings under a registry root, where a value under the policy root overrides the
    /// same value under the root; implementations are plugins ([Plugin] name) so the cloud can
    /// put its own store in place of the local registry.
    /// </summary>
    public interface IRegistryAccess
    {
        void Initialize(string registryRootPath, string policyRegistryRootPath, bool writable);

        object ReadValue(string valuePath, RegistryAccessCacheSetting cache);

        object ReadValue(string valuePath, RegistryAccessCacheSetting cache, object defaultValue);

        void WriteValue(string valuePath, object value, RegistryValueKind kind);

        string[] GetKeys();

        void CreateKey(string name);
    }
}
