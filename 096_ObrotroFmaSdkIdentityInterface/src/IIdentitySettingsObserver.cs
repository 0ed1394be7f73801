using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Lifecycle contract shared by the identity and authentication providers. Initialize receives
    /// provider-specific settings and Shutdown ends the observer.
    /// </summary>
    public interface IIdentitySettingsObserver
    {
        /// <summary>
        /// Initialize providers with only setting provider values
        /// </summary>
        void Initialize(IDictionary<string, object> providerSpecificSettings);

        /// <summary>
        /// Shutdown the observer
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Reports whether Initialize has completed.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Name of this observer. SettingsProviderName is a separate value that names its settings
        /// source.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the name of the settings provider used by the observer
        /// </summary>
        string SettingsProviderName { get;}

        /// <summary>
        /// Version of the settings observer
        /// </summary>
        System.Version Version { get; }

        /// <summary>
        /// Set the Settings Provider for this Identity Observer
        /// </summary>
        /// <param name="provider">Which Setting Provider to use</param>
        void SetSettingProvider(IIdentitySettingsProvider provider, bool dontDisposeSettingsProvider = true);

        /// <summary>
        /// Get the configurable settings for this instance of the observer
        /// </summary>
        IEnumerable<string> ConfigurableSettings { get; }

    }
}
