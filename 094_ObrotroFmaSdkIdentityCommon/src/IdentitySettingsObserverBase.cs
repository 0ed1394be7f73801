/*
 * Base for identity settings observers that hold an optional settings provider and pass it
 * lifecycle calls. SetSettingProvider releases any previous provider, then initializes the new one
 * with this observer and starts its monitoring. Shutdown releases the provider again and clears
 * Initialized. SettingsProviderLock guards the provider field, and Shutdown takes the private lock
 * first and the provider lock second.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Obrotro.Fma.Sdk.Identity.Interface;

namespace Obrotro.Fma.Sdk.Identity.Common
{
    public abstract class IdentitySettingsObserverBase : MarshalByRefObject, IIdentitySettingsObserver
    {
        protected volatile bool Initialized;
        protected readonly object SettingsProviderLock = new object();
        protected IIdentitySettingsProvider SettingsProvider;
        /// <summary>
        /// When true, releasing the provider only stops its monitoring and leaves disposal to
        /// whoever supplied it.
        /// </summary>
        protected bool DontDisposeSettingsProvider;
        private readonly object _lock = new object();

        protected IdentitySettingsObserverBase(string name, IEnumerable<string> configurableSettings)
        {
            Name = name;
            ConfigurableSettings = configurableSettings;
        }

        public abstract void Initialize(IDictionary<string, object> providerSpecificSettings);

        public virtual void Shutdown()
        {
            lock (_lock)
            {
                lock (SettingsProviderLock)
                {
                    if (SettingsProvider != null)
                    {
                        SettingsProvider.StopMonitoring();

                        if (!DontDisposeSettingsProvider)
                        {
                            SettingsProvider.Dispose();
                        }

                        SettingsProvider = null;
                    }
                }

                Initialized = false;
            }
        }

        public bool IsInitialized => Initialized;

        public string Name { get; set; }

        public string SettingsProviderName => SettingsProvider != null ? SettingsProvider.Name : string.Empty;

        /// <summary>
        /// GetExecutingAssembly resolves to the assembly that holds this base class, so derived
        /// observers in other assemblies still report this assembly's version.
        /// </summary>
        public Version Version => Assembly.GetExecutingAssembly().GetName().Version;

        public virtual IEnumerable<string> ConfigurableSettings { get; private set; }

        public void SetSettingProvider(IIdentitySettingsProvider settingsProvider, bool dontDisposeSettingsProvider = true)
        {
            lock (SettingsProviderLock)
            {
                if (SettingsProvider != null)
                {
                    SettingsProvider.StopMonitoring();

                    if (!DontDisposeSettingsProvider)
                    {
                        SettingsProvider.Dispose();
                    }

                    SettingsProvider = null;
                }

                if (settingsProvider != null)
                {
                    SettingsProvider = settingsProvider;
                    SettingsProvider.Initialize(this);
                    SettingsProvider.StartMonitoring();
                }

                // The flag is stored only after the old provider is released, so each provider is
                // disposed or kept according to the flag given when it was attached. Passing null
                // simply detaches the current provider.
                DontDisposeSettingsProvider = dontDisposeSettingsProvider;
            }
        }
    }
}
