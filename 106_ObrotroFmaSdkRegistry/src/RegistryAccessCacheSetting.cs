namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// How <see cref="IRegistryAccess.ReadValue(string, RegistryAccessCacheSetting)"/> caches a
    /// value.
    /// </summary>
    public enum RegistryAccessCacheSetting
    {
        /// <summary>Read the registry on every call.</summary>
        None,

        /// <summary>Cache the first value read until the next Initialize.</summary>
        UpdateOnce,

        /// <summary>Cache values and watch the roots, dropping the cache when they change.</summary>
        AutomaticUpdate,

        /// <summary>Caching as settings use it: the same as AutomaticUpdate.</summary>
        EnableCache = AutomaticUpdate,
    }
}
