using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Identity
{
    /// <summary>
    /// Factory class to locate the required plugins and initialize them for usage.
    /// When working in non-single tenant mode, all identity provider instances are backed by a settings provider
    /// for virtual site Id which can return the appropriate virtualsite and credential objects.
    /// </summary>
    public sealed class IdentityProvider
    {
        /// <summary>
        /// Store threadsafe dictionaries of identity provider for a given virtual site Id
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, IIdentityProvider> ProvidersByVirtualSite =
            new ConcurrentDictionary<Guid, IIdentityProvider>();

        private static readonly ConcurrentDictionary<Guid, IIdentityAuthenticationProvider> AuthenticationProvidersByVirtualSite =
            new ConcurrentDictionary<Guid, IIdentityAuthenticationProvider>();

        private IIdentityProvider DefaultIdentityProvider { get; set; }
        private IIdentitySettingsProvider DefaultIdentitySettingsProvider { get; set; }
        private IIdentityAuthenticationProvider DefaultIdentityAuthenticationProvider { get; set; }
        private IList<GenericPlugin<IIdentityProvider>> Providers { get; set; }
        private IList<GenericPlugin<IIdentitySettingsProvider>> SettingsProviders { get; set; }
        private IList<GenericPlugin<IIdentityAuthenticationProvider>> AuthenticationProviders { get; set; }
        private IDictionary<string, Type> ProvidersTypeInfo { get; set; }
        private IDictionary<string, Type> SettingsProvidersTypeInfo { get; set; }
        private IDictionary<string, Type> AuthenticationProvidersTypeInfo { get; set; }

        private const string SettingsProviderCloudSingleTenant = "Cloud";
        private const string SettingsProviderXae = "MultitenantCloud";
        private const string SettingsProviderVirtualSite = "VirtualSiteCloud";
        private const string IdentityPattern = "FMAIdentity.*.dll";
        private const string IdentitySettingsPattern = "FMAIdentity.Settings.*.dll";
        private const string IdentityPluginsLocationAppSetting = "IdentityPluginsLocation";
        private const string IdentityAuthenticationPattern = "FMAIdentity.*.dll";

        /// <summary>
        /// IdentityPattern "FMAIdentity.*.dll" also matches the settings assemblies, so
        /// "FMAIdentity.Settings.*" is excluded here to keep settings plug-ins out of the identity
        /// and authentication lists. Shared and interface assemblies are skipped because they hold
        /// no plug-ins.
        /// </summary>
        private static readonly string[] ProvidersIgnoreList = {
            "FMAIdentity.Common.dll",
            "FMAIdentity.Aspects.dll",
            "FMAIdentity.Interfaces.dll",
            "FMAIdentity.PowerShellSnapIn.dll",
            "FMAIdentity.Settings.*"
        };
        /// <summary>
        /// The settings list is already narrowed by IdentitySettingsPattern, so only the shared
        /// assemblies need excluding.
        /// </summary>
        private static readonly string[] SettingsProvidersIgnoreList = {
            "FMAIdentity.Common.dll",
            "FMAIdentity.Aspects.dll",
            "FMAIdentity.Interfaces.dll",
            "FMAIdentity.PowerShellSnapIn.dll"
        };

        private readonly string assemblyDirectory;

        private static readonly object RefreshLock = new object();

        private static readonly object InitializeProviderLock = new object();
        
        private IdentityProvider()
        {
            assemblyDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty;
            RefreshPlugins();
        }

        public void RefreshPlugins()
        {
            StaticLogHelper.TraceEntryExit("IdentityProvider.RefreshPlugins: Enter");
            try
            {
                // RefreshLock keeps two concurrent refreshes from disposing and replacing the same
                // defaults. Readers of the properties do not take this lock, so they may see a
                // null default or a disposed one while a refresh runs.
                lock (RefreshLock)
                {
                    //Dispose and cleanup all resources
                    if (DefaultIdentityProvider != null)
                    {
                        // The old default is disposed before the scan. If loading then fails or no
                        // default matches, the property stays null.
                        DefaultIdentityProvider.Dispose();
                        DefaultIdentityProvider = null;
                    }

                    IDictionary<string, Type> pluginTypeInfo;

                    // pluginTypeInfo is reused for all three loads. Each result is copied into its
                    // own property straight after the call that fills it.
                    this.Providers = IdentityPluginLoader.Load<IIdentityProvider, PluginAttribute>(IdentityPluginsLocationAppSetting,
                        IdentityPattern,
                        ProvidersIgnoreList, assemblyDirectory, out pluginTypeInfo);
                    this.ProvidersTypeInfo = pluginTypeInfo;

                    // A provider whose name matches the configured IdentityProvider setting
                    // becomes the default. With no match the default stays null, and
                    // GetDefaultProvider returns null.
                    var provider = Plugin.LocateDefault(IdentitySettings.Instance.IdentityProvider, Providers);
                    if (provider != null)
                    {
                        this.DefaultIdentityProvider = provider.Value;
                        StaticLogHelper.TraceMsg(
                            $"IdentityProvider.RefreshPlugins: Setting default identity provider to: {DefaultIdentityProvider.Name}");
                    }

                    if (DefaultIdentitySettingsProvider != null)
                    {
                        DefaultIdentitySettingsProvider.Dispose();
                        DefaultIdentitySettingsProvider = null;
                    }

                    this.SettingsProviders = IdentityPluginLoader.Load<IIdentitySettingsProvider, PluginAttribute>(IdentityPluginsLocationAppSetting,
                        IdentitySettingsPattern,
                        SettingsProvidersIgnoreList, assemblyDirectory, out pluginTypeInfo);
                    this.SettingsProvidersTypeInfo = pluginTypeInfo;

                    var settingsProvider = Plugin.LocateDefault(
                        IdentitySettings.Instance.IdentitySettingsProvider, SettingsProviders);
                    if (settingsProvider != null)
                    {
                        this.DefaultIdentitySettingsProvider = settingsProvider.Value;
                        StaticLogHelper.TraceMsg(
                            $"IdentityProvider.RefreshPlugins: Setting default setting provider to: {DefaultIdentitySettingsProvider.Name}");
                    }


                    // The previous authentication default is dropped without being disposed.
                    if (this.DefaultIdentityAuthenticationProvider != null)
                    {
                        this.DefaultIdentityAuthenticationProvider = null;
                    }

                    // Authentication plug-ins are found in the same assemblies as identity
                    // providers, so the same pattern and ignore list are reused.
                    this.AuthenticationProviders = IdentityPluginLoader.Load<IIdentityAuthenticationProvider, PluginAttribute>(IdentityPluginsLocationAppSetting,
                        IdentityAuthenticationPattern,
                        ProvidersIgnoreList, assemblyDirectory, out pluginTypeInfo);
                    this.AuthenticationProvidersTypeInfo = pluginTypeInfo;

                    var authenticationProvider = Plugin.LocateDefault(IdentitySettings.Instance.IdentityAuthenticationProvider, AuthenticationProviders);
                    if (authenticationProvider != null)
                    {
                        this.DefaultIdentityAuthenticationProvider = authenticationProvider.Value;
                        StaticLogHelper.TraceMsg(
                            $"IdentityProvider.RefreshPlugins: Setting default authentication provider to: {DefaultIdentityAuthenticationProvider.Name}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Load failures are logged and not rethrown. A failed refresh leaves whatever
                // lists and defaults were assigned before the failure, and the constructor still
                // completes.
                StaticLogHelper.TraceEntryExit("IdentityProvider.RefreshPlugins: Exception: {0}", ex);
            }
            finally
            {
                StaticLogHelper.TraceEntryExit("IdentityProvider.RefreshPlugins: Exit");
            }
        }

        /// <summary>
        /// Lazy singleton holder: the instance, and with it the first plug-in scan, is created only
        /// when a static member first reads Nested.Instance, not when IdentityProvider itself is
        /// touched.
        /// </summary>
        private class Nested
        {
            // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
            static Nested()
            {
            }

            /// <summary>
            /// Built once per process; the constructor runs RefreshPlugins, so the first static
            /// access pays for scanning the plug-in directory.
            /// </summary>
            internal static readonly IdentityProvider Instance = new IdentityProvider();
        }

        public static void Refresh()
        {
            Nested.Instance.RefreshPlugins();
        }

        #region Get Providers and corresponding IdentitySettingsProvider
        /// <summary>
        /// Null until the first successful refresh has set it.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, Type>> IdentityProviderTypes
        {
            get { return Nested.Instance.ProvidersTypeInfo; }
        }

        /// <summary>
        /// Gets all the discovered <see cref="IIdentityProvider"/> plug-ins.
        /// </summary>
        /// <value>
        /// All discovered <see cref="IIdentityProvider"/> plug-ins.
        /// </value>
        public static IEnumerable<IIdentityProvider> IdentityProviders
        {
            // This is evaluated lazily over the list current at enumeration time. A concurrent
            // refresh may replace or dispose those instances.
            get { return Nested.Instance.Providers.Select(provider => provider.Value); }
        }

        /// <summary>
        /// Method to get the identity provider.
        /// </summary>
        /// <param name="providerName">Name of the identity provider.</param>
        /// <returns>Identity provider instance if found, null otherwise.</returns>
        public static IIdentityProvider GetProvider(string providerName)
        {
            // Returns null for an unknown name. The match rules are Plugin.Get's.
            var plugin = Plugin.Get(providerName, Nested.Instance.Providers);
            return plugin != null ? plugin.Value : null;
        }

        /// <summary>
        /// Method to get the default provider.
        /// </summary>
        /// <returns>Returns default provider if found, null otherwise</returns>
        public static IIdentityProvider GetDefaultProvider()
        {
            return Nested.Instance.DefaultIdentityProvider;
        }

        internal static IEnumerable<KeyValuePair<string, Type>> IdentitySettingsProviderTypes
        {
            get { return Nested.Instance.SettingsProvidersTypeInfo; }
        }

        /// <summary>
        /// <para>Gets all the discovered <see cref="IIdentitySettingsProvider"/> plug-ins.</para>
        /// </summary>
        /// <value>
        ///     Settings/Credentials providers associated with this provider.
        /// </value>
        public static IEnumerable<IIdentitySettingsProvider> IdentitySettingsProviders
        {
            get { return Nested.Instance.SettingsProviders.Select(provider => provider.Value); }
        }

        /// <summary>
        /// Method to get the settings provider.
        /// </summary>
        /// <param name="providerName">Name of the settings provider.</param>
        /// <returns>settings provider</returns>
        public static IIdentitySettingsProvider GetSettingsProvider(string providerName)
        {
            var plugin = Plugin.Get(providerName, Nested.Instance.SettingsProviders);
            return plugin != null ? plugin.Value : null;
        }

        /// <summary>
        /// Method to get the default Settings Provider for configuring an FMA Identity Provider
        /// </summary>
        /// <returns>An IIdentitySettingsProvider implementation to pass to an IIdentityProvider</returns>
        public static IIdentitySettingsProvider GetDefaultSettingsProvider()
        {
            return Nested.Instance.DefaultIdentitySettingsProvider;
        }

        #endregion Get Providers and corresponding IdentitySettingsProvider

        /// <summary>
        /// Disposes the identity provider and authentication provider associated with a given virtual site
        /// </summary>
        /// <param name="virtualSiteID"></param>
        public static void DisposeProvidersForVirtualSite(Guid virtualSiteID)
        {
            StaticLogHelper.TraceEntryExit("IdentityProvider.DisposeProvidersForVirtualSite enter");

            // TryRemove before Dispose means that, of several concurrent callers, only the one
            // that removed the entry disposes it. An unknown site id is a no-op.
            if (ProvidersByVirtualSite.TryRemove(virtualSiteID, out var provider))
            {
                provider.Dispose();
            }

            // The authentication provider is removed independently, so this also works for sites
            // created with createIdentityProvider = false.
            if (AuthenticationProvidersByVirtualSite.TryRemove(virtualSiteID, out var authProvider))
            {
               authProvider.Dispose();
            }

            StaticLogHelper.TraceEntryExit("IdentityProvider.DisposeProvidersForVirtualSite exit");
        }


        /// <summary>
        /// Creates an Identity Provider for the specified virtual site by accessing the provider and settings provider plugins
        /// </summary>
        /// <param name="virtualSiteDescriptor">The virtual site descriptor containing the virtual site Id and cloud credentials to use.</param>
        /// <param name="createIdentityProvider">Set to false when only the auth provider is required (Optional)</param>
        public static void CreateProvidersForVirtualSite(IVirtualSiteDescriptor virtualSiteDescriptor, bool createIdentityProvider = true)
        {
            StaticLogHelper.TraceEntryExit("IdentityProvider.CreateProvidersForVirtualSite enter");
            try
            {
                if (virtualSiteDescriptor == null)
                {
                    throw new ArgumentNullException(nameof(virtualSiteDescriptor), $"IdentityProvider.CreateProvidersForVirtualSite: A valid virtual site descriptor is required. Do not call for the legacy single tenant use case");
                }

                // A virtual site may be created only once. Call DisposeProvidersForVirtualSite
                // before recreating, otherwise this throws.
                if (AuthenticationProvidersByVirtualSite.ContainsKey(virtualSiteDescriptor.VirtualSiteId))
                {
                    throw new NotSupportedException(
                        $"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} AuthenticationProvider already created");
                }

                if (ProvidersByVirtualSite.ContainsKey(virtualSiteDescriptor.VirtualSiteId))
                {
                    throw new NotSupportedException(
                        $"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} IdentityProvider already created");
                }

                // The configured IdentityProvider name selects both the authentication and the
                // identity plug-in for the site.
                var cloudProviderPluginName = IdentitySettings.Instance.IdentityProvider;

                // The same settingsProvider instance backs both the authentication and the
                // identity provider of a site.
                IIdentitySettingsProvider settingsProvider = null;

                StaticLogHelper.TraceMsg($"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} creating AuthenticationProvider using provider {cloudProviderPluginName}");
                var authenticationProvider = IdentityProviderFactory.CreateAuthenticationPluginInstance(cloudProviderPluginName);

                if (authenticationProvider != null)
                {
                    var settingsProviderPluginName = IdentitySettings.Instance.IdentitySettingsProvider;

                    // settingsProviderPluginName will be the same as the values in the DOCheck IdentityProperties.xml which defines the plugin types
                    // cloudProviderPluginName specifies if we are in the MT or Single tenant case
                    if (settingsProviderPluginName.Equals(SettingsProviderCloudSingleTenant, StringComparison.OrdinalIgnoreCase))
                    {
                        // For XAE DDC the settingsProviderPluginName will initialized to 'Cloud' from the DOCheck IdentityProperties.xml
                        settingsProviderPluginName = SettingsProviderVirtualSite;
                    }

                    StaticLogHelper.TraceMsg($"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} using settings provider {settingsProviderPluginName}");
                    settingsProvider = IdentityProviderFactory.CreateSettingsPluginInstance(settingsProviderPluginName);

                    if (settingsProvider != null)
                    {
                        // The descriptor must be set before the settings provider is handed to the
                        // authentication provider, because SetSettingProvider(…, true) may read it
                        // straight away.
                        settingsProvider.SetVirtualSiteDescriptor(virtualSiteDescriptor);
                        // The value factory runs only if the site is still absent, so
                        // SetSettingProvider is called only on an instance that is actually being
                        // cached.
                        AuthenticationProvidersByVirtualSite.GetOrAdd(virtualSiteDescriptor.VirtualSiteId, key =>
                        {
                            authenticationProvider.SetSettingProvider(settingsProvider, true);
                            return authenticationProvider;
                        });
                        StaticLogHelper.TraceMsg($"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} created and cached authentication provider");
                    }
                    else
                    {
                        var msg = $"IdentityProvider.CreateProvidersForVirtualSite: Error loading {settingsProviderPluginName} settingsProvider plugin for virtualSiteId {virtualSiteDescriptor.VirtualSiteId}";
                        StaticLogHelper.TraceErr(msg);
                        throw new Exception(msg);
                    }
                }
                else
                {
                    var msg = $"IdentityProvider.CreateProvidersForVirtualSite: Error loading {cloudProviderPluginName} AuthenticationProvider plugin for virtualSiteId {virtualSiteDescriptor.VirtualSiteId}";
                    StaticLogHelper.TraceErr(msg);
                    throw new Exception(msg);
                }

                // With createIdentityProvider false, only the authentication provider is cached. A
                // later GetProviderForVirtualSite for this site then builds a "CWS" provider
                // through the XAE path instead.
                if(createIdentityProvider)
                {
                    StaticLogHelper.TraceMsg($"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} creating IdentityProvider using provider {cloudProviderPluginName}");
                    var identityProvider = IdentityProviderFactory.CreatePluginInstance(cloudProviderPluginName);

                    // If this fails, the authentication provider cached above stays in the
                    // dictionary, so a retry for the same site throws NotSupportedException until
                    // it is disposed.
                    if (identityProvider != null)
                    {
                        ProvidersByVirtualSite.GetOrAdd(virtualSiteDescriptor.VirtualSiteId, key =>
                        {
                            identityProvider.SetSettingProvider(settingsProvider, true);
                            return identityProvider;
                        });
                        StaticLogHelper.TraceMsg($"IdentityProvider.CreateProvidersForVirtualSite: VirtualSiteId {virtualSiteDescriptor.VirtualSiteId} created and cached identity provider");
                    }
                    else
                    {
                        var msg = $"IdentityProvider.CreateProvidersForVirtualSite: Error loading {cloudProviderPluginName} IdentityProvider plugin for virtualSiteId {virtualSiteDescriptor.VirtualSiteId}";
                        StaticLogHelper.TraceErr(msg);
                        throw new Exception(msg);
                    }
                }
            }
            finally
            {
                StaticLogHelper.TraceEntryExit("IdentityProvider.CreateProvidersForVirtualSite exit");
            }
        }
        
        /// <summary>
        /// Gets an Identity Authentication Provider for the specified virtual site, this Authentication Provider comes with Occ-CC integration so that the Credentails can be defined 
        /// at any time.
        /// </summary>
        /// <param name="virtualSiteId">The virtual site Id and cloud credentials to use.</param>
        /// <param name="provider">Outputs the IIdentityAuthenticationProvider (if it exists).</param>
        /// <returns>True if the authentication provider is found, otherwise False</returns>
        public static bool TryGetAuthenticationProviderForVirtualSite(Guid? virtualSiteId, out IIdentityAuthenticationProvider provider)
        {
            provider = null;

            // A null id or an unknown site returns false with provider null. Unlike
            // GetAuthenticationProviderForVirtualSite, nothing is created here.
            if (virtualSiteId.HasValue && AuthenticationProvidersByVirtualSite.ContainsKey(virtualSiteId.Value))
            {
                provider = AuthenticationProvidersByVirtualSite[virtualSiteId.Value];
                return true;
            }

            return false;
        }
        /// <summary>
        /// Gets an Identity Authentication Provider for the specified virtual site, this Authentication Provider comes with Occ-CC integration so that the Credentails can be defined 
        /// at any time.
        /// </summary>
        /// <param name="virtualSiteId">The virtual site Id and cloud credentials to use.</param>
        /// <returns>Identity Authentication Provider</returns>
        public static IIdentityAuthenticationProvider GetAuthenticationProviderForVirtualSite(Guid? virtualSiteId)
        {
            // A null id means the non-tenant path: the process-wide default is returned,
            // initialized with the default settings provider.
            if (!virtualSiteId.HasValue)
            {
                StaticLogHelper.TraceMsg($"IdentityProvider.GetAuthenticationProviderForVirtualSite no VirtualSiteId, initializing default provider");
                return GetInitializedDefaultAuthenticationProvider();
            }

            if (AuthenticationProvidersByVirtualSite.ContainsKey(virtualSiteId.Value))
            {
                StaticLogHelper.TraceMsg($"IdentityProvider.GetAuthenticationProviderForVirtualSite VirtualSiteId {virtualSiteId} found, returning existing authentication provider");
                return AuthenticationProvidersByVirtualSite[virtualSiteId.Value];
            }
            // Authentication provider needs to be discovered & cached.
            StaticLogHelper.TraceMsg($"IdentityProvider.GetAuthenticationProviderForVirtualSite Creating authentication provider for VirtualSiteId {virtualSiteId.Value}");

            // Sites that were not created through CreateProvidersForVirtualSite always get the
            // "CWS" plug-in with the "MultitenantCloud" settings provider, whatever the
            // configuration says.
            IIdentityAuthenticationProvider authenticationProvider = IdentityProviderFactory.CreateAuthenticationPluginInstance("CWS");
            if (authenticationProvider != null)
            {
                var settingsProvider = IdentityProviderFactory.CreateSettingsPluginInstance(SettingsProviderXae);
                if (settingsProvider != null)
                {
                    // Add the xae context and virtual site details
                    ConfigureXaeSettingsProvider(settingsProvider, virtualSiteId.Value);

                    //cache the provider
                    try
                    {
                        // There is no lock on this path, so two callers may each build an
                        // instance. GetOrAdd caches only the first, and each caller returns the
                        // cached instance.
                        authenticationProvider = AuthenticationProvidersByVirtualSite.GetOrAdd(virtualSiteId.Value, key =>
                        {
                            authenticationProvider.SetSettingProvider(settingsProvider, true);
                            return authenticationProvider;
                        });
                        StaticLogHelper.TraceMsg($"IdentityProvider.GetAuthenticationProviderForVirtualSite VirtualSiteId {virtualSiteId.Value} created and cached authentication provider");
                    }
                    catch (Exception ex)
                    {
                        StaticLogHelper.TraceErr($"IdentityProvider.GetAuthenticationProviderForVirtualSite: Exception while initializing CWS AuthenticationProvider with the 'MultiTenantCloud' settingsProvider for virtualSiteId {virtualSiteId} : {ex.Message}");
                        // A failure while caching is logged and returns null instead of throwing,
                        // unlike the plug-in load failures below.
                        return null;
                    }
                }
                else
                {
                    //Throw an exception if the settings provider could not be created for the virtual site
                    var msg = $"IdentityProvider.GetAuthenticationProviderForVirtualSite: Error loading 'MultiTenantCloud' settingsProvider plugin for virtualSiteId {virtualSiteId}";
                    StaticLogHelper.TraceErr(msg);
                    throw new Exception(msg);
                }
            }
            else
            {
                //Throw an exception if the authentication provider could not be created for the virtual site
                var msg = $"IdentityProvider.GetAuthenticationProviderForVirtualSite: Error loading CWS AuthenticationProvider plugin for virtualSiteId {virtualSiteId}";
                StaticLogHelper.TraceErr(msg);
                throw new Exception(msg);
            }

            StaticLogHelper.TraceMsg($"IdentityProvider.GetAuthenticationProviderForVirtualSite Returning newly created authentication provider for VirtualSiteId {virtualSiteId}");
            return authenticationProvider;
        }

        /// <summary>
        /// Gets an Identity Provider for the specified virtual site by accessing the provider and settings provider plugins
        /// </summary>
        /// <param name="virtualSiteId">The virtual site Id and cloud credentials to use.</param>
        /// <returns>Identity Provider</returns>
        public static IIdentityProvider GetProviderForVirtualSite(Guid? virtualSiteId)
        {
            // A null id returns the default provider as is. SetSettingProvider is not called here,
            // unlike in GetInitializedDefaultIdentityProvider.
            if (!virtualSiteId.HasValue)
            {
                StaticLogHelper.TraceMsg($"IdentityProvider.GetProviderForVirtualSite no VirtualSiteId, initializing default provider");
                return GetDefaultProvider();
            }

            if (ProvidersByVirtualSite.TryGetValue(virtualSiteId.Value, out var provider))
            {
                StaticLogHelper.TraceMsg($"IdentityProvider.GetProviderForVirtualSite VirtualSiteId {virtualSiteId.Value} found, returning existing provider");
                return provider;
            } else
            {
                // Double-checked: the lock-free lookup serves the common case, and the second
                // lookup inside the lock stops two threads from each building a provider for the
                // same site.
                lock (InitializeProviderLock)
                {
                    if (ProvidersByVirtualSite.TryGetValue(virtualSiteId.Value, out provider))
                    {
                        StaticLogHelper.TraceMsg($"IdentityProvider.GetProviderForVirtualSite VirtualSiteId {virtualSiteId.Value} found, returning existing provider");
                        return provider;
                    }
                    // Provider needs to be discovered & cached.
                    StaticLogHelper.TraceMsg($"IdentityProvider.GetProviderForVirtualSite Initializing provider for VirtualSiteId {virtualSiteId.Value}");

                    // As with authentication, uncreated sites get the fixed "CWS" plug-in paired
                    // with the "MultitenantCloud" settings provider.
                    provider = IdentityProviderFactory.CreatePluginInstance("CWS");
                    if (provider != null)
                    {
                        var settingsProvider = IdentityProviderFactory.CreateSettingsPluginInstance(SettingsProviderXae);
                        if (settingsProvider != null)
                        {
                            // Add the xae context and virtual site details
                            ConfigureXaeSettingsProvider(settingsProvider, virtualSiteId.Value);

                            //cache the provider
                            try
                            {
                                // Inside InitializeProviderLock no other creator on this path can
                                // have added the key, though CreateProvidersForVirtualSite does
                                // not take this lock.
                                ProvidersByVirtualSite.GetOrAdd(virtualSiteId.Value, key =>
                                {
                                    provider.SetSettingProvider(settingsProvider, true);
                                    return provider;
                                });
                                StaticLogHelper.TraceMsg($"IdentityProvider.GetAuthenticationProviderForVirtualSite VirtualSiteId {virtualSiteId.Value} created and cached identity provider");
                            }
                            catch (Exception ex)
                            {
                                StaticLogHelper.TraceErr($"IdentityProvider.GetProviderForVirtualSite: Error initializing identityProvider with the 'MultiTenantCloud' settingsProvider for virtualSiteId {virtualSiteId.Value} : {ex.Message}");
                                // Unlike the authentication path, failures here are rethrown to
                                // the caller.
                                throw;
                            }
                        }
                        else
                        {
                            //Throw an exception if the settings provider could not be created for the virtual site
                            var msg = $"IdentityProvider.GetProviderForVirtualSite: Error loading 'MultiTenantCloud' settingsProvider plugin for virtualSiteId {virtualSiteId.Value}";
                            StaticLogHelper.TraceErr(msg);
                            throw new Exception(msg);
                        }
                    }
                    else
                    {
                        var msg = $"IdentityProvider.GetProviderForVirtualSite: Error loading identityProvider plugin for virtualSiteId {virtualSiteId.Value}";
                        StaticLogHelper.TraceErr(msg);
                        throw new Exception(msg);
                    }
                }
                StaticLogHelper.TraceMsg($"IdentityProvider.GetProviderForVirtualSite Returning newly created provider for VirtualSiteId {virtualSiteId.Value}");
            }
            return provider;
        }

        /// <summary>
        /// Gets an identity provider required according to IdentityProperties.xml.
        /// If such a provider is not found, null is returned.
        /// </summary>
        /// <param name="initcdf"> True - if the logger has to be initialized </param>
        /// <returns> initialized default identity provider </returns>       
        public static IIdentityProvider GetInitializedDefaultIdentityProvider(bool initcdf = false)
        {
            // Parameterizing this method if logging needs initializing or not
            // Code path from DAAS need not initialize Cdf as the Logger has been initialized.
            if (initcdf == true)
            {
                //Cdf logging needs be initialized before FMA Identity logging
                Log.Init(typeof(CdfModule), "FmaIdentity");
            }

            // The default may be null if no plug-in matched the configured name. That is logged,
            // and null is returned.
            var provider = GetDefaultProvider();
            if (provider != null)
            {
                // Double-checked IsInitialized under InitializeProviderLock, so concurrent first
                // callers call SetSettingProvider only once.
                if (!provider.IsInitialized)
                {
                    //Deal with initialization races
                    lock (InitializeProviderLock)
                    {
                        if (!provider.IsInitialized)
                        {
                            StaticLogHelper.TraceMsg("IdentityProvider.GetInitializedDefaultIdentityProvider: Provider '" + provider.Name + "' is NOT initialized");

                            var settingsProvider = GetDefaultSettingsProvider();
                            if (settingsProvider != null)
                            {
                                StaticLogHelper.TraceMsg($"IdentityProvider.GetInitializedDefaultIdentityProvider: Provider '{provider.Name}' is set to use settings provider '{settingsProvider.Name}'");
                                provider.SetSettingProvider(settingsProvider, true);
                            }
                            else
                            {
                                // Without a settings provider the default stays uninitialized and
                                // is still returned, so callers must not assume IsInitialized is
                                // true.
                                StaticLogHelper.TraceErr("IdentityProvider.GetInitializedDefaultIdentityProvider: Provider '" + provider.Name + "' is NOT initialized, and no settings provider is available");
                            }                            
                        }
                    }
                }
                else
                {
                    StaticLogHelper.TraceMsg("IdentityProvider.GetInitializedDefaultIdentityProvider: Provider '" + provider.Name + "' is already initialized");
                }
            }
            else
            {
                StaticLogHelper.TraceErr("IdentityProvider.GetInitializedDefaultIdentityProvider: No default identity provider available");
            }

            return provider;
        }
        #region Get Authentication Providers and corresponding IdentitySettingsProvider
        internal static IEnumerable<KeyValuePair<string, Type>> IdentityAuthenticationProviderTypes
        {
            get { return Nested.Instance.AuthenticationProvidersTypeInfo; }
        }

        /// <summary>
        /// Gets all the discovered <see cref="IIdentityAuthenticationProvider"/> plug-ins.
        /// </summary>
        /// <value>
        /// All discovered <see cref="IIdentityAuthenticationProvider"/> plug-ins.
        /// </value>
        public static IEnumerable<IIdentityAuthenticationProvider> IdentityAuthenticationProviders
        {
            get { return Nested.Instance.AuthenticationProviders.Select(provider => provider.Value); }
        }

        /// <summary>
        /// Method to get the authentication provider.
        /// </summary>
        /// <param name="providerName">Name of the identity provider.</param>
        /// <returns>Identity provider instance if found, null otherwise.</returns>
        public static IIdentityAuthenticationProvider GetAuthenticationProvider(string providerName)
        {
            var plugin = Plugin.Get(providerName, Nested.Instance.AuthenticationProviders);
            return plugin != null ? plugin.Value : null;
        }

        /// <summary>
        /// Method to get the default authentication provider.
        /// </summary>
        /// <returns>Returns default provider if found, null otherwise</returns>
        public static IIdentityAuthenticationProvider GetDefaultAuthenticationProvider()
        {
            return Nested.Instance.DefaultIdentityAuthenticationProvider;
        }

        #endregion Get Authentication Providers and corresponding IdentitySettingsProvider

        /// <summary>
        /// Gets the default identity authentication provider required according to IdentityProperties.xml.
        /// If such a provider is not found, null is returned.
        /// </summary>
        /// <returns> initialized default identity authentication provider </returns>
        public static IIdentityAuthenticationProvider GetInitializedDefaultAuthenticationProvider()
        {
            var provider = GetDefaultAuthenticationProvider();
            if (provider != null)
            {
                // This path takes no lock, and it passes the default settings provider even when
                // that is null.
                if (!provider.IsInitialized)
                {
                    provider.SetSettingProvider(GetDefaultSettingsProvider(), true);
                }
            }
            else
            {
                StaticLogHelper.TraceErr("IdentityProvider.GetInitializedDefaultAuthenticationProvider: No default identity authentication provider available");
            }

            return provider;
        }

        /// <summary>
        /// Configure the xae settings provider
        /// </summary>
        /// <param name="settingsProvider">An instance of the XAE settings provider to configure.</param>
        /// <param name="virtualSiteId">Id of the virtual site.</param>
        private static void ConfigureXaeSettingsProvider(IIdentitySettingsProvider settingsProvider, Guid virtualSiteId)
        {
            IVirtualSiteDescriptor virtualSiteDescriptor = null;

            // When VirtualSiteManager is not initialized, a null descriptor is passed on, and the
            // settings provider gets only the site id.
            if (VirtualSiteManager.Initialized)
            {
                string[] vsites = VirtualSiteManager.GetVirtualSites();
                // Exactly one site is required, because the first site's context is paired with
                // every requested virtualSiteId. Zero or several sites throw.
                if (vsites.Length != 1)
                {
                    throw new NotSupportedException("IdentityProvider.GetAuthenticationProviderForVirtualSite Exactly one virtual site for the XAE MT User is expected");
                }

                // The case where VSM has been initialized, and we are in a MultiTenant situation
                // In this case, we are injecting the details for the XAE VS and letting the Identity settings 
                // and authentication profiders handle that by calling into IIdentitySettingsProvider.SetVirtualSiteDescriptor

                Guid firstVirtualSiteId = new Guid(vsites.First());

                virtualSiteDescriptor = VirtualSiteManager.GetVirtualSiteContext<VirtualSiteContext>(firstVirtualSiteId);
            }

            // This must run before the settings provider is given to a provider via
            // SetSettingProvider, so the XAE details are in place when it initializes.
            settingsProvider.SetXaeDetails(virtualSiteId, virtualSiteDescriptor);
        }
    }
}
