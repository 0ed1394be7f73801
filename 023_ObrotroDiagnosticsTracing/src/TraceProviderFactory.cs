using System;
using System.Configuration;
using System.Diagnostics;
using System.Security.Principal;
using System.Reflection;
using System.Xml.Serialization;
using System.Globalization;
using System.Linq;


namespace Obrotro.Diagnostics.Tracing
{
    ////////////////////////////////////////////////////////////////////////////
    //
    // TraceProviderFactory
    //
    // Creates ITraceProviders for trace modules, configured through <appSettings>
    // or a custom SettingGetter.
    //
    // Settings are looked up first with the module specific key and then with the
    // default key:
    //
    //     [AppSettingsPrefix]TraceProvider.[ModuleName].[Attribute]
    //     [AppSettingsPrefix]TraceProvider.[Attribute]
    //
    // Supported attributes:
    //
    // 1. Type - the provider type, either one of the built-in provider names below
    //    or an assembly qualified type name when external provider loading is allowed.
    //
    //    Provider Types:
    //       CdfProvider, CsvProvider, StdOutCsvProvider, ConsoleProvider, LogFileProvider,
    //       SmsProvider, SplunkProvider, GrafanaLokiProvider, SystemdProvider,
    //       OldConsoleProvider, DebugProvider, NullProvider, QueuedLogFileProvider,
    //       QueuedCsvProvider, QueuedStdOutCsvProvider, QueuedConsoleProvider
    //
    // 2. CategoryFilter - a TraceCategoryIds name or a numeric value.

    /// <summary>
    /// Factory for Obrotro Diagnostics Framework (CDF) specific tracing modules and their trace providers.
    /// </summary>
    public static class TraceProviderFactory
    {
        /// <summary>
        /// Null until first read; the ProviderType getter then falls back to DefaultProviderType,
        /// so assigning null restores the default.
        /// </summary>
        private static string s_providerType;
        private static TraceCategoryIds s_categoryFilter = TraceCategoryIds.All;
        /// <summary>
        /// Holds either an empty string or a value ending in a single '.', as the AppSettingsPrefix
        /// setter enforces; every key is built by appending "TraceProvider." directly.
        /// </summary>
        private static string s_appSettingsPrefix = DefaultAppSettingsPrefix;
        private static bool s_throwEnabled = DefaultThrowEnabled;

        private static SettingGetter s_settingGetter = DefaultSettingGetter;
        private static ProviderTypeNameTransform s_providerTypeNameTransform = DefaultProviderTypeNameTransform;

        private static bool s_externalProviderLoadingAllowed = DefaultExternalProviderLoadingAllowed;
        private static ExternalProviderLoader s_externalProviderLoader = DefaultExternalProviderLoader;

        private static bool s_traceSourceOverrideEnabled = DefaultTraceSourceOverrideAllowed;


        /// <summary>
        /// Initialize TraceModule static instances during Trace Module construction.
        /// </summary>
        public static bool InitStaticTraceModuleProviders { get; set; } = true;


        public static string DefaultProviderType => nameof(CdfProvider);

        /// <summary>Provider Type default string</summary>
        /// <remarks>"CdfProvider"</remarks>
        public static string ProviderType
        {
            get
            {
                if (s_providerType == null)
                {
                    s_providerType = DefaultProviderType;
                }
                return s_providerType;
            }
            set
            {
                s_providerType = value;
                // Each assignment is reported through the system trace module, so setting this
                // before that module is usable may have side effects.
                TraceModules.System.TraceInformation("TraceProviderFactory.ProviderType=\"{0}\"", s_providerType);
            }
        }

        public const TraceCategoryIds DefaultCategoryFilter = TraceCategoryIds.All;

        /// <summary>CategoryFilter default value</summary>
        /// <remarks><code>TraceCategoryIds.All</code></remarks>
        public static TraceCategoryIds CategoryFilter
        {
            get { return s_categoryFilter; }
            set { s_categoryFilter = value; }
        }

        public const string DefaultAppSettingsPrefix = "";

        /// <summary>AppSettings override prefix attribute value. If there are multiple trace modules, AppSettings values are
        /// overridden with this prefix string. For example prefix "MoMo" in AppSettings keys, e.g. "MoMo.TraceProvider.LogFile.MessagesPerFile"
        /// would have similar rule for all other combinations in the Trace Module configurations</summary>
        /// <remarks>Default string is empty</remarks>
        public static string AppSettingsPrefix
        {
            get { return s_appSettingsPrefix; }
            set
            {
                // Leading and trailing spaces and dots are stripped and one dot is re-added. For
                // example " MoMo. " becomes "MoMo." and ".." becomes "".
                var prefix = (value == null) ? "" : value.Trim(new [] { ' ', '.' } );
                s_appSettingsPrefix = (prefix.Length > 0) ? prefix + "." : "";
            }
        }

        public const bool DefaultThrowEnabled = false;

        /// <summary>Whether configuration and provider creation errors are rethrown</summary>
        /// <remarks>Default value is false (no exceptions thrown)</remarks>
        public static bool ThrowEnabled
        {
            get { return s_throwEnabled; }
            set { s_throwEnabled = value; }
        }

        public static SettingGetter DefaultSettingGetter
        {
            // Use System.Configuration i.e. web.config or app.config settings for Setting Getter
            get { return new SettingGetter((context, key) => ConfigurationManager.AppSettings[key]); }
        }

        public static SettingGetter SettingGetter
        {
            get { return s_settingGetter; }
            // Null is replaced with a fresh default getter, so the field is never null and callers
            // can invoke it without checking.
            set { s_settingGetter = value ?? DefaultSettingGetter; }
        }

        public static ProviderTypeNameTransform DefaultProviderTypeNameTransform
        {
            // Identity transform: the configured Type text is used unchanged.
            get { return new ProviderTypeNameTransform(typeString => typeString); }
        }

        /// <summary>OEM or Customer Type transformation method for taking [Type] attribute as full text and converting to CDF default type or Type</summary>
        public static ProviderTypeNameTransform ProviderTypeNameTransform
        {
            get { return s_providerTypeNameTransform; }
            set { s_providerTypeNameTransform = value ?? DefaultProviderTypeNameTransform; }
        }

        public const bool DefaultExternalProviderLoadingAllowed = true;

        /// <summary>Allows loading external providers from type strings containing a comma, i.e. assembly qualified type names</summary>
        /// <remarks>default value is true</remarks>
        public static bool ExternalProviderLoadingAllowed
        {
            get { return s_externalProviderLoadingAllowed; }
            set { s_externalProviderLoadingAllowed = value; }
        }

        public static ExternalProviderLoader DefaultExternalProviderLoader
        {
            get
            {
                // The external type must have a public constructor taking the module name as its
                // single argument, or Activator.CreateInstance throws.
                return new ExternalProviderLoader((providerTypeName, moduleName) =>
                {
                    // Type.GetType returns null rather than throwing for an unknown name, hence
                    // the explicit TypeLoadException below.
                    var type = Type.GetType(providerTypeName);
                    if (type == null)
                    {
                        throw new TypeLoadException(
                            "Invalid provider type string '" + providerTypeName +
                            "' configured for module '" + moduleName + "'");
                    }

                    return (ITraceProvider) Activator.CreateInstance(type, moduleName);
                });
            }
        }

        public static ExternalProviderLoader ExternalProviderLoader
        {
            get { return s_externalProviderLoader; }
            set { s_externalProviderLoader = value ?? DefaultExternalProviderLoader; }
        }

        public const bool DefaultTraceSourceOverrideAllowed = false;

        /// <summary>Allows TraceSource override</summary>
        public static bool TraceSourceOverrideAllowed
        {
            get { return s_traceSourceOverrideEnabled; }
            set { s_traceSourceOverrideEnabled = value; }
        }
        

        /// <summary>
        /// Gets the TraceModuleAttribute for the specified TraceModuleInstaller type.
        /// </summary>
        /// <param name="traceModuleInstallerType">Non-null type that should be decorated with TraceModuleAttribute.</param>
        /// <returns>The TraceModuleAttribute for the specified TraceModuleInstaller type.</returns>
        public static TraceModuleAttribute GetTraceModuleAttribute(Type traceModuleInstallerType)
        {
            if (traceModuleInstallerType == null)
            {
                throw new ArgumentNullException("traceModuleInstallerType");
            }

            var customAttributes = traceModuleInstallerType.GetCustomAttributes(typeof(TraceModuleAttribute), false);
            // Only attributes declared directly on the type are considered (inherit is false), so
            // a derived installer type must carry its own attribute.
            if (customAttributes == null || customAttributes.Length == 0)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture,
                        "CDF module type: {0} should be marked with [TraceModuleAttribute(...)]",
                        traceModuleInstallerType.FullName));
            }

            // When several attributes are present, the first one returned by reflection is used.
            return (TraceModuleAttribute) customAttributes[0];
        }

        /// <summary>
        /// Creates and returns an ITraceProvider for the specified TraceModuleInstaller type.
        /// </summary>
        /// <param name="traceModuleInstallerType">Non-null type that should be decorated with TraceModuleAttribute.</param>
        /// <param name="changeCategoryFilter">Callback that receives the resolved CategoryFilter</param>
        /// <param name="settingGetter">Setting getter to find all the CDF configuration settings</param>
        /// <param name="providerTypeName">Optional override type name for provider</param>
        /// <returns>An ITraceProvider created from the specified TraceModuleInstaller type.</returns>
        public static ITraceProvider CreateProvider(Type traceModuleInstallerType, ChangeCategoryFilter changeCategoryFilter, SettingGetter settingGetter = null, string providerTypeName = null)
        {
            TraceModuleAttribute traceModuleAttribute = GetTraceModuleAttribute(traceModuleInstallerType);
            return CreateProvider(traceModuleAttribute.ModuleName, traceModuleAttribute.ModuleGuid, changeCategoryFilter, settingGetter, providerTypeName);
        }


        /// <summary>
        /// Creates an ITraceProvider for the named module. When no module Guid is given, it is taken from the
        /// registry or generated from the module name. An optional provider type name overrides the configured "Type" setting.
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="moduleGuid"></param>
        /// <param name="changeCategoryFilter"></param>
        /// <param name="settingGetter"></param>
        /// <param name="providerTypeName"></param>
        /// <returns></returns>
        public static ITraceProvider CreateProvider(string moduleName, string moduleGuid,
            ChangeCategoryFilter changeCategoryFilter, SettingGetter settingGetter = null,
            string providerTypeName = null)
        {
            // Override defaults if we are given them via parameters
            if (settingGetter == null)
            {
                settingGetter = s_settingGetter;
            }

            if (string.IsNullOrEmpty(moduleGuid))
            {
                // An explicit Guid wins, then the registry value, then a name-based Guid, so the
                // same module name maps to the same Guid when nothing else is configured.
                moduleGuid = CdfRegistry.TryGetModuleGuidFromRegistry(moduleName) ?? Rfc4122.GenerateGuidFromName(moduleName).ToString();
            }

            // Pass the provider type through the setting getter as the TraceProvider.Type setting
            if (providerTypeName != null)
            {
                // The override is wrapped innermost, so the moduleGuid wrapper added below still
                // sits in front of it.
                settingGetter = GetSettingGetterWith("Type", providerTypeName, settingGetter);
            }

            // The resolved Guid is exposed to providers as a "moduleGuid" setting through the same
            // getter chain.
            return InternalCreateProvider(moduleName, moduleGuid, changeCategoryFilter,
                GetSettingGetterWith("moduleGuid", moduleGuid, settingGetter));
        }

        private static ITraceProvider InternalCreateProvider(string moduleName, string moduleGuid, ChangeCategoryFilter changeCategoryFilter, SettingGetter settingGetter)
        {
            CtxTraceListener instance;
            // An existing listener for this module is returned as is; settings, category filter
            // and callback are not re-applied.
            if (CtxTraceListener.LookupInstance(moduleName, out instance))
            {
                return (ITraceProvider)instance;
            }

            // If anything fails, we need to use the NullProvider instead.
            ITraceProvider provider = null;
            // Created up front so the setting context has a provider with a module name for key
            // lookups before the real provider exists.
            ITraceProvider nullProvider = new NullProvider(moduleName, moduleGuid);
            var context = new SettingGetterContext(nullProvider, settingGetter);

            try
            {
                // First lookup happens with the NullProvider in the context, so the
                // module-specific key uses its module name.
                string providerTypeName = GetAttribute(context, "Type", settingGetter);
                if (!string.IsNullOrEmpty(providerTypeName))
                {
                    providerTypeName = s_providerTypeNameTransform(providerTypeName);
                    // Any failure here is logged and, unless ThrowEnabled, leaves provider null so
                    // the factory default type is tried below.
                    provider = CreateProviderFromTypeString(providerTypeName, moduleName);

                    if (provider != null)
                    {
                        // Later lookups (CategoryFilter, provider initialization) now resolve keys
                        // against the real provider.
                        context.Provider = provider;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceModules.System.TraceError(ex.ToString());
                if (s_throwEnabled)
                {
                    throw;
                }
            }

            try
            {

                // If both parses fail and ThrowEnabled is false, this All value is kept rather
                // than the factory CategoryFilter.
                TraceCategoryIds categoryFilter = TraceCategoryIds.All;

                string categoryFilterString = GetAttribute(context, "CategoryFilter", settingGetter);

                if (string.IsNullOrEmpty(categoryFilterString))
                {
                    categoryFilter = s_categoryFilter;
                }
                else
                {
                    // AppSettings string contained something but we're not sure what it was
                    try
                    {   
                        // Enum.Parse is case-sensitive here and also accepts comma-separated names
                        // such as "A, B" and numeric strings.
                        categoryFilter = (TraceCategoryIds) Enum.Parse(typeof(TraceCategoryIds), categoryFilterString);
                    }
                    catch
                    {
                        // Parsing as a TraceCategoryIds name failed, try a numeric value
                        try
                        {   
                            // Fallback for values Enum.Parse rejects; an int outside the defined
                            // names is cast through unchanged.
                            categoryFilter = (TraceCategoryIds) int.Parse(categoryFilterString, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            // It's not a TraceCategoryId enum or a value. Let's throw it if we can
                            if (s_throwEnabled)
                            {
                                throw new ConfigurationErrorsException(
                                    string.Format(CultureInfo.InvariantCulture,
                                        "Unable to parse CategoryFilter from '{0}' for module '{1}'",
                                        categoryFilterString, moduleName));
                            }
                        }
                    }
                }

                // The callback runs before the provider exists, so it is not null-checked; a null
                // delegate throws and ends in the NullProvider fallback.
                changeCategoryFilter(null, categoryFilter);

                if (provider == null)
                {
                    // Used when no Type is configured or creating the configured type failed; an
                    // invalid ProviderType throws into the catch below.
                    provider = CreateProviderFromTypeString(ProviderType, moduleName);
                    context.Provider = provider;
                }

                CtxTraceListener listener = provider as CtxTraceListener;
                if (listener != null)
                {
                    listener.CategoryFilter = categoryFilter;
                    listener.SetChangeCategoryFilterCallback(changeCategoryFilter);

                    // InitializeProvider may return a different listener; the returned one becomes
                    // the registered instance and receives the same filter, callback and
                    // initialization.
                    CtxTraceListener newListener = listener.InitializeProvider(context, false);
                    if (newListener != listener)
                    {
                        CtxTraceListener.ReplaceInstance(newListener);

                        newListener.CategoryFilter = categoryFilter;
                        newListener.SetChangeCategoryFilterCallback(changeCategoryFilter);
                        // The return value of this second initialization is ignored, so
                        // replacement happens at most once.
                        newListener.InitializeProvider(context, false);

                        provider = (ITraceProvider)newListener;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceModules.System.TraceError(ex.ToString());
                // On any failure in this block the NullProvider is returned even if a real
                // provider was already created.
                provider = nullProvider;
                if (s_throwEnabled)
                {
                    throw;
                }
            }

            return provider;
        }


        private static String GetAttributeFullKey(ITraceProviderInfo traceProviderInfo, string attributeName)
        {
            string moduleName = traceProviderInfo.ModuleName;


            // An empty module name falls back to the listener name after its leading '\0'. Name
            // must be non-empty here, or Name[0] throws.
            if (moduleName.Length == 0)
            {
                // Without a module name, use the listener name following its leading '\0' character
                CtxTraceListener ctxTraceListener = traceProviderInfo as CtxTraceListener;
                if (ctxTraceListener != null && ctxTraceListener.Name[0] == '\0')
                {
                    moduleName = ctxTraceListener.Name.Substring(1);
                }
            }

            // Example: prefix "MoMo.", module "LogFile", attribute "MessagesPerFile" gives
            // "MoMo.TraceProvider.LogFile.MessagesPerFile".
            return s_appSettingsPrefix + "TraceProvider." + moduleName + "." + attributeName;
        }


        internal static bool IsAttribute(SettingGetterContext context, string key, string attributeName)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            // Module trace setting
            string moduleName = null;

            if (context.Provider != null)
            {
                moduleName = context.Provider.ModuleName;
            }

            if (moduleName != null)
            {
                string moduleKey = GetAttributeFullKey(context.Provider, attributeName);
                // Keys are compared case-insensitively, matching how AppSettings keys are looked
                // up.
                if (key.Equals(moduleKey, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            // Default trace setting
            var defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;
            if (key.Equals(defaultKey, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        internal static bool IsAttribute(SettingGetterContext context, string key, string attributeName,
            out bool isModuleSpecific)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            // Module trace setting
            string moduleName = null;

            if (context.Provider != null)
            {
                moduleName = context.Provider.ModuleName;
            }

            if (moduleName != null)
            {
                string moduleKey = GetAttributeFullKey(context.Provider, attributeName);
                    
                if (key.Equals(moduleKey, StringComparison.OrdinalIgnoreCase))
                {
                    isModuleSpecific = true;
                    return true;
                }
            }

            // Default trace setting
            var defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;

            // Set before the default-key test so the out parameter is assigned on every path that
            // returns.
            isModuleSpecific = false;
            if (key.Equals(defaultKey, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        
        internal static SettingGetter GetSettingGetterWith(string attributeName, string attributeValue, SettingGetter settingGetter = null)
        {
            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            // Default
            if (settingGetter == null)
            {
                settingGetter = s_settingGetter;
            }

            // The given value overrides both the module key and the default key; other keys pass
            // through to the wrapped getter. A null value still answers the default key with null,
            // hiding configuration for it.
            return new SettingGetter((context, key) =>
            {
                // Module trace setting
                if (attributeValue != null && context.Provider != null)
                {
                    string  moduleKey = GetAttributeFullKey(context.Provider, attributeName);

                    if (key.Equals(moduleKey, StringComparison.OrdinalIgnoreCase))
                    {
                        return attributeValue;
                    }
                }

                // Non-prefix setting
                string defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;
                if (key.Equals(defaultKey, StringComparison.OrdinalIgnoreCase))
                {
                    return attributeValue;
                }

                return settingGetter(context, key);
            });
        }

        /// <summary>
        /// Retrieve Module-specific TraceProvider attribute value.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue">Value used when the setting getter has no value for the key</param>
        /// <param name="settingGetter"></param>
        /// <returns></returns>
        internal static SettingGetter GetSettingGetterDefault(string attributeName, string attributeValue, SettingGetter settingGetter = null)
        {
            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            // Default
            if (settingGetter == null)
            {
                settingGetter = s_settingGetter;
            }

            // Unlike GetSettingGetterWith, configuration is consulted first and the given value
            // only fills in when it returns null.
            return new SettingGetter((context, key) =>
            {
                // Getter first (otherwise assigned attributeValue would always win over configuration settings)
                string value = settingGetter(context, key);

                if (value != null)
                {
                    return value;
                }

                // Module trace setting
                if (attributeValue != null && context.Provider != null)
                {
                    string  moduleKey = GetAttributeFullKey(context.Provider, attributeName);

                    if (key.Equals(moduleKey, StringComparison.OrdinalIgnoreCase))
                    {
                        return attributeValue;
                    }
                }

                // Non-prefix setting
                string defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;
                if (key.Equals(defaultKey, StringComparison.OrdinalIgnoreCase))
                {
                    return attributeValue;
                }

                // No pass-through is needed here because the wrapped getter was already asked for
                // this key.
                return null;
            });
        }



        internal static SettingGetter GetSettingGetterWith(string moduleName, string attributeName, 
            string attributeValue, SettingGetter settingGetter = null)
        {
            if (moduleName == null)
            {
                throw new ArgumentNullException("moduleName");
            }

            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            // Default
            if (settingGetter == null)
            {
                settingGetter = s_settingGetter;
            }

            return new SettingGetter((context, key) =>
            {
                // Module trace setting
                if (attributeValue != null && context.Provider != null)
                {
                    // The module key is built from the given module name, not the context
                    // provider, so it applies only to that module; the provider still has to be
                    // non-null.
                    string moduleKey = s_appSettingsPrefix + "TraceProvider." + moduleName +
                                              "." + attributeName;
                    if (key.Equals(moduleKey, StringComparison.OrdinalIgnoreCase))
                    {
                        return attributeValue;
                    }
                }

                // Non-prefix setting
                string defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;
                if (key.Equals(defaultKey, StringComparison.OrdinalIgnoreCase))
                {
                    return attributeValue;
                }

                return settingGetter(context, key);
            });
        }

        /// <summary>Retrieve Module-specific TraceProvider attribute value</summary>
        /// <param name="moduleName">Module name</param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue">Value used when the setting getter has no value for the key</param>
        /// <param name="settingGetter"></param>
        /// <returns></returns>
        internal static SettingGetter GetSettingGetterDefault(string moduleName, string attributeName, string attributeValue, SettingGetter settingGetter = null)
        {
            if (moduleName == null)
            {
                throw new ArgumentNullException("moduleName");
            }

            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            // Default
            if (settingGetter == null)
            {
                settingGetter = s_settingGetter;
            }

            return new SettingGetter((context, key) =>
            {
                // Getter first (otherwise assigned attributeValue would always win over configuration settings)
                string value = settingGetter(context, key);

                if (value != null)
                {
                    return value;
                }

                // Module trace setting
                if (attributeValue != null && context.Provider != null)
                {
                    // As in GetSettingGetterWith, the key uses the supplied module name while only
                    // requiring a provider in the context.
                    string moduleKey = s_appSettingsPrefix + "TraceProvider." + moduleName +
                                              "." + attributeName;
                    if (key.Equals(moduleKey, StringComparison.OrdinalIgnoreCase))
                    {
                        return attributeValue;
                    }
                }

                // Non-prefix setting
                string defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;
                if (key.Equals(defaultKey, StringComparison.OrdinalIgnoreCase))
                {
                    return attributeValue;
                }

                return null;
            });
        }


        /// <summary>Retrieves the provider-specific TraceProvider attribute value, falling back to the default key</summary>
        /// <param name="context"></param>
        /// <param name="attributeName"></param>
        /// <param name="settingGetter"></param>
        /// <returns></returns>
        internal static string GetAttribute(SettingGetterContext context, string attributeName, SettingGetter settingGetter = null)
        {
            // Default
            if (settingGetter == null)
            {
                // With no getter given, this reads the current factory getter rather than one
                // chained for a particular module.
                settingGetter = s_settingGetter;
            }

            // Module trace setting
            if (context.Provider != null && context.Provider.ModuleName != null)
            {
                var moduleKey = GetAttributeFullKey(context.Provider, attributeName);
                var moduleValue = settingGetter(context, moduleKey);
                
                if (moduleValue != null)
                {
                    return moduleValue;
                }
            }

            // Default trace setting
            var defaultKey = s_appSettingsPrefix + "TraceProvider." + attributeName;
            var defaultValue = settingGetter(context, defaultKey);

            return defaultValue;
        }


        private static ITraceProvider CreateProviderFromTypeString(string providerTypeName, string moduleName)
        {
            if (s_externalProviderLoadingAllowed)
            {
                // Assembly qualified type names are loaded as external providers
                if (providerTypeName.IndexOf(',') >= 0)
                {
                    return s_externalProviderLoader(providerTypeName, moduleName);
                }
            }

            var clazzArray = new[]
            {
                typeof (CdfProvider),
                typeof (CsvProvider),
                typeof (StdOutCsvProvider),
                typeof (ConsoleProvider),
                typeof (LogFileProvider),
                typeof (SmsProvider),
                typeof (SplunkProvider),
                typeof (GrafanaLokiProvider),
                typeof (SystemdProvider),
                typeof (OldConsoleProvider),
                typeof (DebugProvider),
                typeof (NullProvider),
                typeof (QueuedLogFileProvider),
                typeof (QueuedCsvProvider),
                typeof (QueuedStdOutCsvProvider),
                typeof (QueuedConsoleProvider),                
            };

            // Matching is exact and case-sensitive on either the short or the full type name.
            foreach (var clazz in clazzArray)
            {
                if (clazz.Name == providerTypeName || clazz.FullName == providerTypeName)
                {
                    // Every built-in provider must expose a constructor taking only the module
                    // name.
                    return (ITraceProvider) Activator.CreateInstance(clazz, moduleName);
                }
            }

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid provider type string '{0}' configured for module '{1}'", providerTypeName, moduleName));
        }
    }


    /// <summary>Extension class for easing the use of TraceProviderFactory.SettingGetter for example as follows:
    /// <code>
    ///     TraceProviderFactory.SettingGetter.With/Default/...(moduleName, attributeName, attributeValue) extensions
    /// </code></summary>
    public static class SettingGetterExtension
    {
        /// <summary>
        /// Gets module-specific attribute setting and if not found, prefix-determined setting or finally inherited settings
        /// </summary>
        /// <param name="settingGetter"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static SettingGetter With(this SettingGetter settingGetter, string attributeName, string attributeValue)
        {
            return TraceProviderFactory.GetSettingGetterWith(attributeName, attributeValue, settingGetter);
        }

        /// <summary>
        /// Gets module-specific attribute setting and if not found, prefix-determined setting or finally inherited settings
        /// </summary>
        /// <param name="settingGetter"></param>
        /// <param name="moduleName"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static SettingGetter With(this SettingGetter settingGetter, string moduleName, string attributeName, string attributeValue)
        {
            return TraceProviderFactory.GetSettingGetterWith(moduleName, attributeName, attributeValue, settingGetter);
        }

        /// <summary>
        /// Gets inherited attribute setting, and if not found, the prefix-determined setting or finally module-specific settings
        /// </summary>
        /// <param name="settingGetter"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static SettingGetter Default(this SettingGetter settingGetter, string attributeName, string attributeValue)
        {
            return TraceProviderFactory.GetSettingGetterDefault(attributeName, attributeValue, settingGetter);
        }

        /// <summary>
        /// Gets inherited attribute setting, and if not found, the prefix-determined setting or finally module-specific settings
        /// </summary>
        /// <param name="settingGetter"></param>
        /// <param name="moduleName"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static SettingGetter Default(this SettingGetter settingGetter, string moduleName, string attributeName, string attributeValue)
        {
            return TraceProviderFactory.GetSettingGetterDefault(moduleName, attributeName, attributeValue, settingGetter);
        }
    }
}
