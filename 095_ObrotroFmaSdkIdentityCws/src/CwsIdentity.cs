/*
 * Implements an identity provider plug-in that answers directory queries about forests, domains,
 * containers, sites, machines, users and controllers. It mostly delegates to an
 * ObjectDetailsProvider, and uses the local Active Directory provider for controller lookups.
 * Initialize turns a loose key/value dictionary into a Settings object through BuildSettings. It
 * rebuilds the ObjectDetailsProvider only when those settings report a change, and starts a timer
 * that refreshes cached per-tenant service credentials. Most public operations check
 * initialization, delegate, then in a finally block bump a success or failure counter and stamp
 * the last-used time that IdleTimeSpan reports. Overloads given only a domain name first resolve
 * the domain to learn its forest, then call the forest-qualified overload; batch lookups choose
 * between per-identity calls and bulk calls, adding placeholder objects flagged
 * PossibleLookupFailure for identities not returned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Directory.Api.Client;
using Obrotro.CloudServices.Directory.Api.Client.Models;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Fma.Sdk.ActiveDirectory;
using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
using Obrotro.Fma.Sdk.Identity.Common;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Obrotro.Fma.Sdk.Utilities.Sids;
using Obrotro.Xaxd.Utils.Strings;
using Obrotro.Fma.Sdk.Utilities.Service;
using RequestQueryOptions = Obrotro.CloudServices.Directory.Api.Client.Models.RequestQueryOptions;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Registered as the "CWS" plug-in; the same string is returned by Name. The class is
    /// MarshalByRefObject, so it can be used across application domain boundaries by proxy, and it
    /// acts as its own IIdentitySettingsObserver when handed to a settings provider.
    /// </summary>
    [Plugin("CWS")]
    public sealed class CwsIdentity : MarshalByRefObject, IIdentityProvider, IDisposable, IIdentitySettingsObserver
    {
        /// <summary>
        /// Serializes Initialize and Shutdown so the settings, the object details provider and the
        /// refresh timer are swapped together. Shutdown also takes _settingsProviderLock while
        /// holding this one, so that nesting order must be kept wherever both are needed.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Local machine directory provider, created lazily by Initialize. Controller lookups need
        /// nothing else, which is why CheckIfInitialized lets controller-scoped calls through as
        /// soon as this is set, even before settings have been applied.
        /// </summary>
        private IActiveDirectoryProvider activeDirectoryProvider;
        /// <summary>
        /// Volatile because IsInitialized and CheckIfInitialized read it without taking _lock, and
        /// they must see the value Initialize or Shutdown last wrote.
        /// </summary>
        private volatile bool initialized;
        /// <summary>
        /// Back end for the directory lookups; Initialize disposes and replaces it whenever freshly
        /// built settings report HasChanged, and Shutdown disposes it and sets it to null.
        /// </summary>
        private ObjectDetailsProvider _objectDetailsProvider;
        /// <summary>
        /// Last applied settings. BuildSettings copies this as the starting point for the next
        /// update, so keys left out of a later Initialize call keep their earlier values and caches
        /// already built are carried forward.
        /// </summary>
        private Settings _settings;
        /// <summary>
        /// Set once by Dispose; CheckIfInitialized tests it first so a disposed instance throws
        /// ObjectDisposedException rather than a not-initialized error.
        /// </summary>
        private volatile bool _disposed;
        /// <summary>
        /// Starts at construction time, so IdleTimeSpan measures from creation until the first
        /// operation stamps it in a finally block.
        /// </summary>
        private DateTime providerLastUsed = DateTime.UtcNow;
        /// <summary>
        /// Source of per-tenant service credentials and of settings updates; guarded by
        /// _settingsProviderLock rather than _lock.
        /// </summary>
        private IIdentitySettingsProvider _settingsProvider;
        /// <summary>
        /// Applies to the settings provider currently held: when true, Shutdown and
        /// SetSettingProvider stop its monitoring but leave disposal to whoever supplied it.
        /// </summary>
        private bool _dontDisposeSettingsProvider;
        private const int DefaultDomainInfoRefreshIntervalInMins = 1440;               // 24 hours interval
        private const int DefaultTenantCredentialsRefreshIntervalInMins = 60;          // 1 hour interval
        /// <summary>
        /// Applied by BuildSettings when the ping interval resolves to 0, whether it was absent or
        /// explicitly given as 0.
        /// </summary>
        private const int DefaultIdentityPingIntervalInMins = 9;
        private const int DefaultCwcApiTimeoutInMilliSeconds = 90 * 1000;              // 90 seconds
        /// <summary>
        /// Periodic refresh of cached tenant credentials; created by Initialize unless the
        /// credentials cache is disabled, and stopped and disposed by Shutdown.
        /// </summary>
        private Timer _tenantCredentialsRefreshTimer;

        /// <summary>
        /// Forest-qualified container search: unpacks SearchOptions into explicit pattern-match,
        /// recursion, skip and limit arguments. The result is copied into a list inside the try, so
        /// the provider's enumeration has finished before the last-used stamp is taken.
        /// </summary>
        public IEnumerable<Container> GetContainers(string forest, string domain, Guid parentContainerGuid, string namePattern, ContainerProperties propertiesToRetrieve, ContainerType type, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var result = new List<Container>();
            try
            {
                CheckIfInitialized();
                // Throws IdentityProviderNotInitializedException or ObjectDisposedException before
                // touching the provider; the finally still stamps the last-used time even then.
                result.AddRange(_objectDetailsProvider.GetContainers(forest, domain, parentContainerGuid, namePattern, type, propertiesToRetrieve, searchOptions.PatternMatchType, searchOptions.Recursive, searchOptions.Skip, searchOptions.Limit, adminUserName, adminPassword, directoryServerHint, loggingId));
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return result;
        }

        /// <summary>
        /// Resolves the domain to get its forest, then calls the forest-qualified overload with the
        /// domain's canonical Name rather than the caller's string.
        /// </summary>
        public IEnumerable<Container> GetContainers(string domain, Guid parentContainerGuid, string namePattern, ContainerProperties propertiesToRetrieve, ContainerType type, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            Domain domainObject;
            try
            {
                // Any failure from GetDomain, including the not-initialized check inside it, is
                // rewrapped as IdentityLookupFailureException with the original as inner
                // exception.
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            return GetContainers(domainObject.Forest, domainObject.Name, parentContainerGuid, namePattern, propertiesToRetrieve, type, searchOptions, adminUserName, adminPassword, directoryServerHint,
                loggingId);
        }

        /// <summary>
        /// Single container lookup by identity. Success is counted only when an object came back
        /// and it is not flagged PossibleLookupFailure; a thrown exception leaves the result null,
        /// so it is counted as a failure before the exception propagates.
        /// </summary>
        public Container GetContainer(string forest, string domain, string identity, ContainerProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null,
            string directoryServerHint = null, string loggingId = null)
        {
            Container containerObject = null;
            try
            {
                CheckIfInitialized();
                containerObject = _objectDetailsProvider.GetContainer(forest, domain, identity, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                if (containerObject != null && !containerObject.PossibleLookupFailure)
                {
                    SuccessfulContainerLookups++;
                }
                else
                {
                    FailedContainerLookups++;
                }

                providerLastUsed = DateTime.UtcNow;
            }

            return containerObject;
        }

        /// <summary>
        /// Domain-only form: resolves the domain's forest and delegates, passing the resolved
        /// domain Name.
        /// </summary>
        public Container GetContainer(string domain, string identity, ContainerProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null,
            string loggingId = null)
        {
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            return GetContainer(domainObject.Forest, domainObject.Name, identity, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Applies a settings dictionary under _lock. The local AD provider is created on first use
        /// even when settings is null, so controller lookups can work while the rest of the
        /// provider is not initialized.
        /// </summary>
        public void Initialize(IDictionary<string, object> settings)
        {
            // Holding _lock keeps a concurrent Shutdown from disposing the object details provider
            // while a new one is being built.
            lock (_lock)
            {
                try
                {
                    StaticLogHelper.TraceMsg("CwsIdentity.Initialize: Lock acquired.");

                    if (activeDirectoryProvider == null)
                    {
                        // Create the local active directory provider
                        activeDirectoryProvider = ActiveDirectoryProvider.CreateInstance();
                    }

                    if (settings != null)
                    {
                        Settings newSettings = BuildSettings(settings);

                        // Only a change rebuilds the back end; an unchanged dictionary keeps the
                        // existing ObjectDetailsProvider and its caches intact.
                        if (newSettings.HasChanged)
                        {
                            // Cleared first so a failure while building the new provider leaves
                            // the instance reporting not initialized.
                            initialized = false;

                            // The old provider is disposed before its replacement is created, so
                            // two providers never coexist.
                            if (_objectDetailsProvider != null)
                            {
                                _objectDetailsProvider.Dispose();
                                _objectDetailsProvider = null;
                            }

                            _objectDetailsProvider = new ObjectDetailsProvider();
                            _objectDetailsProvider.Initialize(newSettings);
                            _settings = newSettings;
                        }
                        else
                        {
                            StaticLogHelper.TraceMsg("CwsIdentity.Initialize: No change in settings detected, skipping initialization.");
                        }

                        // Initialized becomes true only when all three dependencies exist; after
                        // an unchanged-settings call on a previously initialized instance they
                        // already do, so the flag is set again.
                        if (_objectDetailsProvider != null && _settings != null && activeDirectoryProvider != null)
                        {
                            initialized = true;
                        }
                        else
                        {
                            StaticLogHelper.TraceErr("CwsIdentity.Initialize: Failed to initialize, Object Details Provider Created: {0}, Settings Available: {1}, Local AD Provider Available: {2}", _objectDetailsProvider != null, _settings != null, activeDirectoryProvider != null);
                        }

                        // The timer is constructed with a due time of zero, so the first refresh
                        // runs at once, then repeats every TenantCredentialsRefreshIntervalInMins,
                        // for example every 60 minutes when the setting was absent or 0.
                        if (!newSettings.DisableTenantCredentialsCache)
                        {
                            _tenantCredentialsRefreshTimer = new Timer((obj) => TenantCredentialsRefresh(obj), null, TimeSpan.FromMinutes(0), TimeSpan.FromMinutes(_settings.TenantCredentialsRefreshIntervalInMins));
                        }
                    }
                    else
                    {
                        StaticLogHelper.TraceErr("CwsIdentity.Initialize: Failed to initialize as no settings were provided.");
                    }
                }
                catch (Exception ex)
                {
                    StaticLogHelper.TraceErr("Failed to initialize CWS Identity provider : {0}", ex);
                    throw new IdentityProviderNotInitializedException("Failed to initialize CWS Identity provider", ex);
                }
            }
        }

        /// <summary>
        /// Releases everything Initialize and SetSettingProvider set up. It takes _lock and then
        /// _settingsProviderLock, the same nesting order any other code holding both must use to
        /// avoid deadlock.
        /// </summary>
        public void Shutdown()
        {
            lock (_lock)
            {
                lock (_settingsProviderLock)
                {
                    if (_settingsProvider != null)
                    {
                        // Monitoring is stopped before disposal so the provider does not call back
                        // into this instance while it is being torn down.
                        _settingsProvider.StopMonitoring();

                        if (!_dontDisposeSettingsProvider)
                            _settingsProvider.Dispose();
                        _settingsProvider = null;
                    }
                }

                if (_objectDetailsProvider != null)
                {
                    _objectDetailsProvider.Dispose();
                    _objectDetailsProvider = null;
                }

                if (_tenantCredentialsRefreshTimer != null)
                {
                    // Stopping the timer before disposing it prevents a further scheduled
                    // TenantCredentialsRefresh from being queued; one already running may still
                    // finish.
                    _tenantCredentialsRefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    _tenantCredentialsRefreshTimer.Dispose();
                    _tenantCredentialsRefreshTimer = null;
                }

                // Clearing these forces the next Initialize to recreate the AD provider and build
                // settings from an empty base.
                activeDirectoryProvider = null;
                initialized = false;
                _settings = null;
            }
        }

        public bool IsInitialized
        {
            get
            {
                return initialized;
            }
        }

        public string Name
        {
            get
            {
                return "CWS";
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no settings provider is attached.
        /// </summary>
        public string SettingsProviderName
        {
            get
            {
                if (_settingsProvider == null)
                {
                    return string.Empty;
                }

                return _settingsProvider.Name;
            }
        }

        /// <summary>
        /// Reports the version of the assembly containing this code, not of the caller.
        /// </summary>
        public Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Setting names this provider exposes as configurable. BuildSettings reads more keys than
        /// these, such as CustomerId, DDCUri and UseExternalCache.
        /// </summary>
        private readonly string[] _configurableSettings =
        {
            "ServiceKeyParameters",
            "IdentityUri",
            "TicketingUri",
            "DomainName",
            "DomainInfoRefreshIntervalInMins",
            "CwcApiTimeoutInMilliSeconds",
            "DisableDomainCache",
            "IdentityPingCount",
            "IdentityPingIntervalInMins"
        };

        public IEnumerable<string> ConfigurableSettings => _configurableSettings;

        /// <summary>
        /// Guards only the settings provider reference and its dispose flag, independent of _lock,
        /// so swapping providers does not wait on an Initialize in progress.
        /// </summary>
        private readonly object _settingsProviderLock = new object();
        /// <summary>
        /// Replaces the settings provider. The previous one is stopped and, unless it was
        /// registered as not owned, disposed; the new one receives this instance as its observer
        /// before it starts monitoring.
        /// </summary>
        public void SetSettingProvider(IIdentitySettingsProvider settingsProvider, bool dontDisposeSettingsProvider = true)
        {
            lock (_settingsProviderLock)
            {
                if (_settingsProvider != null)
                {
                    _settingsProvider.StopMonitoring();

                    // This test still sees the flag given with the previous provider, because the
                    // field is only overwritten at the end of the method.
                    if (!_dontDisposeSettingsProvider)
                        _settingsProvider.Dispose();

                    _settingsProvider = null;
                }

                // Passing null detaches the current provider and logs an error, leaving no
                // settings provider attached.
                if (settingsProvider != null)
                {
                    _settingsProvider = settingsProvider;
                    _settingsProvider.Initialize(this);
                    _settingsProvider.StartMonitoring();
                }
                else
                {
                    StaticLogHelper.TraceErr("CwsIdentity.SetSettingProvider: Cannot initialize as no setting provider was provided");
                }

                // Recorded after the swap so it governs the provider just attached, not the one
                // just released.
                _dontDisposeSettingsProvider = dontDisposeSettingsProvider;
            }
        }

        /// <summary>
        /// Time since the most recent operation stamped providerLastUsed; operations that only pass
        /// through, such as StorePassword or GetDirectories, do not reset it.
        /// </summary>
        public TimeSpan IdleTimeSpan
        {
            get
            {
                return DateTime.UtcNow - providerLastUsed;
            }
        }

        /// <summary>
        /// Operation counters follow one pattern: the success counter rises when the call returned
        /// a usable object (non-null and not PossibleLookupFailure), otherwise the failure counter.
        /// The increments are plain and not interlocked.
        /// </summary>
        public long FailedUserPasswordChanges { get; private set; }
        public long SuccessfulUserPasswordChanges { get; private set; }
        public long FailedUserLookups { get; private set; }
        public long SuccessfulUserLookups { get; private set; }
        public long FailedUserValidations { get; private set; }
        public long SuccessfulUserValidations { get; private set; }
        public long FailedMachinePasswordChanges { get; private set; }
        public long SuccessfulMachinePasswordChanges { get; private set; }
        public long FailedMachineLookups { get; private set; }
        public long SuccessfulMachineLookups { get; private set; }
        public long FailedMachineCreations { get; private set; }
        public long SuccessfulMachineCreations { get; private set; }
        public long FailedMachineRemovals { get; private set; }
        public long SuccessfulMachineRemovals { get; private set; }
        public long FailedContainerLookups { get; private set; }
        public long SuccessfulContainerLookups { get; private set; }
        public long FailedDomainLookups { get; private set; }
        public long SuccessfulDomainLookups { get; private set; }
        public long FailedForestLookups { get; private set; }
        public long SuccessfulForestLookups { get; private set; }
        public long FailedSiteLookups { get; private set; }
        public long SuccessfulSiteLookups { get; private set; }
        public long FailedUserCertificateUpdate { get; private set; }
        public long SuccessfulUserCertificateUpdate { get; private set; }

        /// <summary>
        /// Describes the computer running this code. When only the SID is requested, the answer is
        /// built from the local machine SID without any attribute lookup.
        /// </summary>
        public Controller GetController(ControllerProperties propertiesToRetrieve, string loggingId = null)
        {
            Controller controllerObject;
            try
            {
                // Controller scope: passes as long as the local AD provider exists, even if
                // settings were never applied.
                CheckIfInitialized(true);
                var computerSid = activeDirectoryProvider.FindThisComputerSid();

                // An exact comparison, so any flag combination beyond Sid alone takes the full
                // attribute lookup path.
                if (propertiesToRetrieve == ControllerProperties.Sid)
                {
                    controllerObject = new Controller()
                    {
                        Sid = computerSid,
                        PossibleLookupFailure = false,
                        PropertiesFetched = ControllerProperties.Sid
                    };
                    return controllerObject;
                }

                string domainName = null;

                try
                {
                    // In the cloud the domain name comes from the cloud object details provider;
                    // elsewhere it stays null. An InvalidOperationException here is logged and the
                    // lookup continues with a null domain name.
                    domainName = FmaEnv.IsCloud ? CloudObjectDetailsProvider.GetDomain().Name : null;
                }
                catch (InvalidOperationException ex)
                {
                    StaticLogHelper.TraceErr("CwsIdentity.GetController: failed to get domain name: {0}", ex);
                }

            // The requested controller properties are mapped to LDAP attribute names, fetched for
            // the machine SID, and converted to a Controller carrying the resolved domain name.
            var computer = activeDirectoryProvider.FindAttributesForComputerSid(computerSid, propertiesToRetrieve.ControllerPropertiesToLdapProperties());
            controllerObject = computer.ConvertToControllerIdentity(computerSid, propertiesToRetrieve, domainName);

                StaticLogHelper.TraceMsg("CwsIdentity.GetController for this machine: domain name '{0}', controller SamName = '{1}'", domainName, controllerObject.SamName);
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return controllerObject;
        }

        /// <summary>
        /// Describes an arbitrary computer by SID. Unlike the parameterless form, a failure
        /// resolving the cloud domain name is not caught and ends the call.
        /// </summary>
        public Controller GetController(SecurityIdentifier sid, ControllerProperties propertiesToRetrieve, string loggingId = null)
        {
            Controller controllerObject;
            try
            {
                CheckIfInitialized(true);

                string domainName = FmaEnv.IsCloud ? CloudObjectDetailsProvider.GetDomain().Name : null;

                var computer = activeDirectoryProvider.FindAttributesForComputerSid(sid, propertiesToRetrieve.ControllerPropertiesToLdapProperties());
                controllerObject = computer.ConvertToControllerIdentity(sid, propertiesToRetrieve, domainName);
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return controllerObject;
        }

        /// <summary>
        /// Looks up several computers by SID, each with its own attribute query, sharing one
        /// resolved cloud domain name.
        /// </summary>
        public IEnumerable<Controller> GetControllers(IEnumerable<SecurityIdentifier> identities, ControllerProperties propertiesToRetrieve, string loggingId = null)
        {
            try
            {
                CheckIfInitialized(true);

                string domainName = FmaEnv.IsCloud ? CloudObjectDetailsProvider.GetDomain().Name : null;

                var computers = identities
                    .Select(sid => new { sid, attr = activeDirectoryProvider.FindAttributesForComputerSid(sid, propertiesToRetrieve.ControllerPropertiesToLdapProperties()) })
                    .Select(d => d.attr.ConvertToControllerIdentity(d.sid, propertiesToRetrieve, domainName));

                // ToList forces the deferred Select to run inside the try; returning the query
                // unevaluated would run the lookups after the finally, outside this method's error
                // handling.
                return computers.ToList();
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Builds customer keys straight from the current settings without the initialization
        /// check, so it relies on Initialize having stored settings with service key parameters.
        /// </summary>
        public CWCCustomerKeys GetCustomerKeys()
        {
            var cwcCustomerKeys = new CWCCustomerKeys
            {
                CustomerId = _settings.CustomerId,
                ServiceName = _settings.ServiceKeyParams.ServiceName.Value,
                InstanceId = _settings.ServiceKeyParams.InstanceId.Value,
                SigningKey = _settings.ServiceKeyParams.SigningKey.Value
            };
            return cwcCustomerKeys;
        }

        /// <summary>
        /// This and the two password methods below delegate directly, with no initialization check,
        /// counter or last-used stamp.
        /// </summary>
        public string GetServiceDetails(string serviceName, string requestJson, string transactionId)
        {
            return _objectDetailsProvider.GetServiceDetails(serviceName, requestJson, transactionId);
        }

        public string StorePassword(SecureString password, bool isSingleUse, int lifeTime, string transactionId)
        {
            return _objectDetailsProvider.StorePassword(password, isSingleUse, lifeTime, transactionId);
        }

        public bool RemovePassword(string id, string transactionId)
        {
            return _objectDetailsProvider.RemovePassword(id, transactionId);
        }

        /// <summary>
        /// Produces the next Settings by copying the current ones and overlaying every recognised
        /// key found in the dictionary. Values that arrive as strings are cast with (string), so a
        /// non-string value throws InvalidCastException, which Initialize turns into
        /// IdentityProviderNotInitializedException.
        /// </summary>
        private Settings BuildSettings(IDictionary<string, object> settings)
        {
            var updatedSettings = new Settings(_settings);
            if (settings.ContainsKey("GetFeatureHelper"))
            {
                StaticLogHelper.TraceMsg("CwsIdentity.BuildSettings() - GetFeatureHelper key exists - assigning delegated FF check function.");
                // A delegate supplied by the host, used later when settings are asked whether a
                // feature is enabled.
                updatedSettings.GetFeatureHelper = (Func<Guid?, IFmaLog, IFeatureHelper>)settings["GetFeatureHelper"];
            }

            if (settings.ContainsKey("DisableDomainCache"))
            {
                // ToBool interprets the text value; a missing key leaves the previous setting
                // unchanged.
                updatedSettings.DisableDomainCache = ((string)settings["DisableDomainCache"]).ToBool();
            }

            if (settings.ContainsKey("DisableTenantCredentialsCache"))
            {
                updatedSettings.DisableTenantCredentialsCache = ((string)settings["DisableTenantCredentialsCache"]).ToBool();
            }

            if (settings.ContainsKey("DomainInfoRefreshIntervalInMins"))
            {
                // Convert.ToInt32 with the invariant culture accepts either numbers or numeric
                // strings; unparsable text throws FormatException.
                updatedSettings.DomainInfoRefreshIntervalInMins = Convert.ToInt32(settings["DomainInfoRefreshIntervalInMins"], CultureInfo.InvariantCulture);
            }
            if (settings.ContainsKey("TenantCredentialsRefreshIntervalInMins"))
            {
                updatedSettings.TenantCredentialsRefreshIntervalInMins = Convert.ToInt32(settings["TenantCredentialsRefreshIntervalInMins"], CultureInfo.InvariantCulture);
            }
            
            // Zero means not set: an interval that is missing on first initialization, or given as
            // 0, becomes 1440 minutes for domain info and 60 minutes for tenant credentials.
            if (updatedSettings.DomainInfoRefreshIntervalInMins == 0)
            {
                updatedSettings.DomainInfoRefreshIntervalInMins = DefaultDomainInfoRefreshIntervalInMins;
            }
            if (updatedSettings.TenantCredentialsRefreshIntervalInMins == 0)
            {
                updatedSettings.TenantCredentialsRefreshIntervalInMins = DefaultTenantCredentialsRefreshIntervalInMins;
            }
            // The key must hold a boolean, not text; when it is true,
            // ExternalCacheConnectionString must also be present or the indexer throws
            // KeyNotFoundException.
            if (settings.ContainsKey("UseExternalCache") && (bool)settings["UseExternalCache"])
            {
                StaticLogHelper.TraceMsg("CwsIdentity.BuildSettings: UseExternalCache = TRUE");

                updatedSettings.UseExternalCache = true;                                
                updatedSettings.ExternalCacheConnectionString = (string)settings["ExternalCacheConnectionString"];
                // One settings object serves both caches, so forest and domain entries share the
                // same time to live, the domain info refresh interval, for example 1440 minutes by
                // default.
                var forestCacheSettings = new CacheExSettings()
                {
                    ConnectionString = updatedSettings.ExternalCacheConnectionString,
                    TimeToLiveInMinutes =updatedSettings.DomainInfoRefreshIntervalInMins
                };

                // The external caches are rebuilt on every call that enables them, whereas the
                // local caches in the else branch are created only if the copied settings lack
                // them.
                updatedSettings.ForestCache = new CacheFactory(updatedSettings.UseExternalCache)
                    .CreateInstance<Dictionary<string, ApiGetForestResult>>(forestCacheSettings);
                updatedSettings.DomainCache = new CacheFactory(updatedSettings.UseExternalCache)
                    .CreateInstance<Dictionary<string, ApiGetDomainsResult>>(forestCacheSettings);
            }
            else
            {
                StaticLogHelper.TraceMsg("CwsIdentity.BuildSettings: UseExternalCache = FALSE");
                updatedSettings.UseExternalCache = false;
                if (updatedSettings.ForestCache == null)
                {
                    updatedSettings.ForestCache = new CacheFactory(updatedSettings.UseExternalCache).CreateInstance<Dictionary<string, ApiGetForestResult>>();
                }
                if (updatedSettings.DomainCache == null)
                {
                    updatedSettings.DomainCache = new CacheFactory(updatedSettings.UseExternalCache).CreateInstance<Dictionary<string, ApiGetDomainsResult>>();
                }

            }
            
            // Credential caches survive settings rebuilds because they are created only when
            // missing, so TenantCredentialsRefresh and GetServiceKeyParametersForTenant keep their
            // cached entries across Initialize calls.
            if (updatedSettings.CredentialsByTenantIdCache == null)
            {
                updatedSettings.CredentialsByTenantIdCache = new LocalCache<string, Settings.CacheableCWCCredentials>();
            }

            if (updatedSettings.CredentialsByVirtualSiteIdCache == null)
            {
                updatedSettings.CredentialsByVirtualSiteIdCache = new LocalCache<Guid, Settings.CacheableCWCCredentials>();
            }

            if (settings.ContainsKey("CustomerId"))
            {
                updatedSettings.CustomerId = (string)settings["CustomerId"];
            }

            if (settings.ContainsKey("VirtualSiteId"))
            {
                updatedSettings.VirtualSiteId = (string)settings["VirtualSiteId"];
            }

            if (settings.ContainsKey("IdentityUri"))
            {
                updatedSettings.IdentityUri = (string)settings["IdentityUri"];
            }

            if (settings.ContainsKey("TicketingUri"))
            {
                updatedSettings.TicketingUri = (string)settings["TicketingUri"];
            }

            if (settings.ContainsKey("DirectoryUri"))
            {
                updatedSettings.DirectoryUri = (string)settings["DirectoryUri"];
            }

            if (settings.ContainsKey("CwsUri"))
            {
                updatedSettings.CwsUri = (string)settings["CwsUri"];
            }

            //Cwc Api Timeout
            if (settings.ContainsKey("CwcApiTimeoutInMilliSeconds"))
            {
                // A timeout of 0, whether explicit or absent, is replaced below with 90,000
                // milliseconds.
                updatedSettings.CwcApiTimeoutInMilliSeconds = Convert.ToInt32(settings["CwcApiTimeoutInMilliSeconds"], CultureInfo.InvariantCulture);
            }

            //Identity Ping Count
            if (settings.ContainsKey("IdentityPingCount"))
            {
                updatedSettings.IdentityPingCount = Convert.ToInt32(settings["IdentityPingCount"], CultureInfo.InvariantCulture);
            }

            if (settings.ContainsKey("IdentityPingIntervalInMins"))
            {
                updatedSettings.IdentityPingIntervalInMins = Convert.ToInt32(settings["IdentityPingIntervalInMins"], CultureInfo.InvariantCulture);
            }

            // Defaults for the API timeout and ping interval are applied after their keys are
            // read, so an explicit 0 is treated the same as a missing key.
            if (updatedSettings.CwcApiTimeoutInMilliSeconds == 0)
            {
                updatedSettings.CwcApiTimeoutInMilliSeconds = DefaultCwcApiTimeoutInMilliSeconds;
            }

            if (settings.ContainsKey("DomainName"))
            {
                updatedSettings.DomainName = (string)settings["DomainName"];
            }

            if (updatedSettings.IdentityPingIntervalInMins == 0)
            {
                updatedSettings.IdentityPingIntervalInMins = DefaultIdentityPingIntervalInMins;
            }

            // Expected to already be a ServiceKeyParameters instance; GetCustomerKeys reads its
            // ServiceName, InstanceId and SigningKey values.
            if (settings.ContainsKey("ServiceKeyParameters"))
            {
                updatedSettings.ServiceKeyParams = (ServiceKeyParameters)settings["ServiceKeyParameters"];
            }

            if (settings.ContainsKey("DDCUri"))
            {
                updatedSettings.DDCUri = (string)settings["DDCUri"];
            }

            if (settings.ContainsKey("PublicServiceUris"))
            {
                updatedSettings.PublicServiceUris = (Dictionary<string, string>)settings["PublicServiceUris"];

            }

            // Read from the key "DomainLocalGroupDomain" but stored in DomainLocalGroupsDomain;
            // callers must use the key spelling shown here.
            if (settings.ContainsKey("DomainLocalGroupDomain"))
            {
                updatedSettings.DomainLocalGroupsDomain = (string)settings["DomainLocalGroupDomain"];
            }

            // TryParse makes these two flags tolerant: text other than true or false, in any
            // letter case, leaves the previous value in place instead of failing initialization.
            if (settings.ContainsKey("EnableUriEncoding") && bool.TryParse((string)settings["EnableUriEncoding"], out bool enableUriEncoding))
            {
                updatedSettings.EncodeUriPath = enableUriEncoding;
            }

            if (settings.ContainsKey("CacheAllForestDomains") && bool.TryParse((string)settings["CacheAllForestDomains"], out bool cacheAllForestDomains))
            {
                updatedSettings.CacheAllForestDomains = cacheAllForestDomains;
            }

            // Only the key names are logged, not their values, so credentials passed in the
            // dictionary stay out of the trace.
            StaticLogHelper.TraceMsg("CwsIdentity.BuildSettings: keys {0}", string.Join(",", settings.Keys));
            
            return updatedSettings;
        }

        /// <summary>
        /// Guard run at the start of provider operations. Order matters: disposal is reported
        /// first, then controller-scoped calls pass if the local AD provider exists, otherwise both
        /// the initialized flag and the object details provider are required.
        /// </summary>
        private void CheckIfInitialized(bool controllersScope = false)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("CWS Identity provider instance is disposed.");
            }

            if (controllersScope && activeDirectoryProvider != null)
            {
                return;
            }

            if ((!initialized) || _objectDetailsProvider == null)
            {
                throw new IdentityProviderNotInitializedException("CWS Identity provider not initialized");
            }
        }

        /// <summary>
        /// Timer callback that re-fetches credentials for every tenant ID and virtual site ID
        /// already in the caches, overwriting each entry. It never adds new keys, so the caches
        /// only hold tenants previously requested through GetServiceKeyParametersForTenant.
        /// </summary>
        private void TenantCredentialsRefresh(object state)
        {
            try
            {
                StaticLogHelper.TraceMsg("CwsIdentity.TenantCredentialsRefresh: refreshing CredentialsByTenantIdCache");
                var tenantKeys = _settings.CredentialsByTenantIdCache.GetKeys();
                if (tenantKeys != null && tenantKeys.Count > 0)
                {
                    foreach (var tenantId in tenantKeys)
                    {
                        StaticLogHelper.TraceMsg("CwsIdentity.TenantCredentialsRefresh: refreshing credentials for tenantId:{0}", tenantId);
                        // Per-tenant try/catch: one tenant whose credentials cannot be fetched is
                        // logged and skipped without stopping the refresh of the rest.
                        try
                        {
                            // The cached tenant ID builds the context passed to the settings
                            // provider, which returns the customer ID, service name, instance ID
                            // and service key as out parameters.
                            var tenantContext = new TenantContext(tenantId);
                            _settingsProvider.GetServiceKeyParametersForTenant(tenantContext, out string customerId, out string serviceName, out string instanceId, out string serviceKey);
                            var credentials = new Settings.CacheableCWCCredentials
                            {
                                CustomerId = customerId,
                                ServiceName = serviceName,
                                InstanceId = instanceId,
                                ServiceKey = serviceKey
                            };
                            _settings.CredentialsByTenantIdCache.Add(tenantId, credentials);
                        }
                        catch (Exception ex)
                        {
                            StaticLogHelper.TraceErr("CwsIdentity.TenantCredentialsRefresh: Error refreshing credentials for tenantId:{0}, Exception:{1}", tenantId, ex);
                        }
                    }
                }

                StaticLogHelper.TraceMsg("CwsIdentity.TenantCredentialsRefresh: refreshing CredentialsByVirtualSiteIdCache");
                var virtualSiteIds = _settings.CredentialsByVirtualSiteIdCache.GetKeys();
                if (virtualSiteIds != null && virtualSiteIds.Count > 0)
                {
                    foreach (var virtualSiteId in virtualSiteIds)
                    {
                        StaticLogHelper.TraceMsg("CwsIdentity.TenantCredentialsRefresh: refreshing credentials for virtualSiteId:{0}", virtualSiteId);
                        try
                        {
                            // Here the context is built from the cached virtual site ID, and the
                            // refreshed result is stored back under that same ID.
                            var tenantContext = new TenantContext(virtualSiteId);
                            _settingsProvider.GetServiceKeyParametersForTenant(tenantContext, out string customerId, out string serviceName, out string instanceId, out string serviceKey);
                            var credentials = new Settings.CacheableCWCCredentials
                            {
                                CustomerId = customerId,
                                ServiceName = serviceName,
                                InstanceId = instanceId,
                                ServiceKey = serviceKey
                            };
                            _settings.CredentialsByVirtualSiteIdCache.Add(virtualSiteId, credentials);
                        }
                        catch (Exception ex)
                        {
                            StaticLogHelper.TraceErr("CwsIdentity.TenantCredentialsRefresh: Error refreshing credentials for virtualSiteId:{0}, Exception:{1}", virtualSiteId, ex);
                        }
                    }
                }
                else
                {
                    StaticLogHelper.TraceMsg("CwsIdentity.TenantCredentialsRefresh: no CredentialsByTenant cached");
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("CwsIdentity.TenantCredentialsRefresh: Error refreshing CredentialsByTenantCache:{0}", ex);
            }
            
        }
        /// <summary>
        /// Standard dispose pattern: the real work happens in Dispose(bool), and finalization is
        /// suppressed because cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent: a second call returns at once. Shutdown runs only on the explicit path, and
        /// _disposed is set after it so CheckIfInitialized rejects any later call.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                Shutdown();
            }

            _disposed = true;
        }

        /// <summary>
        /// Domain lookup qualified by forest; counted as successful only when a domain came back
        /// without PossibleLookupFailure.
        /// </summary>
        public Domain GetDomain(string forestName, string domainName, DomainProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            Domain domainObject = null;
            try
            {
                CheckIfInitialized();
                domainObject = _objectDetailsProvider.GetDomain(forestName, domainName, propertiesToRetrieve, adminUserName, adminPassword, loggingId);
            }
            finally
            {
                if (domainObject != null && !domainObject.PossibleLookupFailure)
                {
                    SuccessfulDomainLookups++;
                }
                else
                {
                    FailedDomainLookups++;
                }
                providerLastUsed = DateTime.UtcNow;
            }

            return domainObject;
        }

        /// <summary>
        /// Domain lookup by name alone. Many overloads in this class call it to learn a domain's
        /// forest before forwarding, so its counters also rise for those internal resolutions.
        /// </summary>
        public Domain GetDomain(string domainName, DomainProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            Domain domainObject = null;
            try
            {
                CheckIfInitialized();
                domainObject = _objectDetailsProvider.GetDomain(domainName, propertiesToRetrieve, adminUserName, adminPassword, loggingId);
            }
            finally
            {
                if (domainObject != null && !domainObject.PossibleLookupFailure)
                {
                    SuccessfulDomainLookups++;
                }
                else
                {
                    FailedDomainLookups++;
                }
                providerLastUsed = DateTime.UtcNow;
            }

            return domainObject;
        }

        /// <summary>
        /// Resolves the parent domain, then calls the forest-qualified overload, which resolves the
        /// parent a second time by name.
        /// </summary>
        public IEnumerable<Domain> GetDomains(string parentDomainName, DomainProperties propertiesToRetrieve, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            Domain parentDomain;
            try
            {
                parentDomain = GetDomain(parentDomainName, DomainProperties.Name, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            return GetDomains(parentDomain.Forest, parentDomain.Name, propertiesToRetrieve, searchOptions, adminUserName, adminPassword, loggingId);
        }

        /// <summary>
        /// Lists all domains the provider knows about, honouring sort order, recursion, skip and
        /// limit from SearchOptions.
        /// </summary>
        public IEnumerable<Domain> GetDomains(SearchOptions searchOptions, DomainProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            var result = new List<Domain>();
            try
            {
                CheckIfInitialized();
                result.AddRange(_objectDetailsProvider.GetDomains(propertiesToRetrieve, searchOptions.SortOrder, searchOptions.Recursive, searchOptions.Skip, searchOptions.Limit, adminUserName,
                    adminPassword, loggingId));
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return result;
        }

        /// <summary>
        /// Lists domains in a forest, optionally under a parent. A null or empty parent name skips
        /// the parent lookup and passes null; otherwise the parent's resolved Name is passed
        /// instead of the caller's text.
        /// </summary>
        public IEnumerable<Domain> GetDomains(string forestName, string parentDomainName, DomainProperties propertiesToRetrieve, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            var result = new List<Domain>();
            try
            {
                CheckIfInitialized();

                Domain parentDomain = null;
                if (!string.IsNullOrEmpty(parentDomainName))
                {
                    try
                    {
                        parentDomain = GetDomain(parentDomainName, DomainProperties.Name, adminUserName, adminPassword, loggingId);
                    }
                    catch (Exception e)
                    {
                        // This rethrow is inside the outer try, so the finally still stamps the
                        // last-used time.
                        throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
                    }
                }
                result.AddRange(_objectDetailsProvider.GetDomains(forestName, parentDomainName != null && parentDomain != null ? parentDomain.Name : null, propertiesToRetrieve, searchOptions.SortOrder, searchOptions.Recursive, searchOptions.Skip, searchOptions.Limit, adminUserName, adminPassword, loggingId));
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return result;
        }

        /// <summary>
        /// Lists forests; the ForestProperties argument is accepted but not forwarded to the
        /// provider.
        /// </summary>
        public IEnumerable<Forest> GetForests(SearchOptions searchOptions, ForestProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            var result = new List<Forest>();
            try
            {
                CheckIfInitialized();
                result.AddRange(_objectDetailsProvider.GetForests(searchOptions.SortOrder, searchOptions.Skip, searchOptions.Limit, adminUserName, adminPassword, loggingId));
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return result;
        }

        /// <summary>
        /// Forest lookup by name with the same success and failure counting as the single-domain
        /// lookups.
        /// </summary>
        public Forest GetForest(string forestName, ForestProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            Forest forestObject = null;
            try
            {
                CheckIfInitialized();
                forestObject = _objectDetailsProvider.GetForest(forestName, propertiesToRetrieve, adminUserName, adminPassword, loggingId);
            }
            finally
            {
                if (forestObject != null && !forestObject.PossibleLookupFailure)
                {
                    SuccessfulForestLookups++;
                }
                else
                {
                    FailedForestLookups++;
                }
                providerLastUsed = DateTime.UtcNow;
            }

            return forestObject;
        }

        /// <summary>
        /// Delegates with no initialization check; a provider that was never created or was shut
        /// down makes this throw NullReferenceException.
        /// </summary>
        public IEnumerable<DirectoryContext> GetDirectories(string loggingId = null)
        {
            return _objectDetailsProvider.GetDirectories(loggingId);
        }

        /// <summary>
        /// Lookup by IP address is not supported: after the initialization check it always throws
        /// NotSupportedException, and the finally counts every such call as a failed machine
        /// lookup.
        /// </summary>
        public Machine GetMachine(IPAddress ipAddress, MachineProperties propertiesToRetrieve, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Enter(IpAddress={0},PropertiesToRetrieve={1})", ipAddress, propertiesToRetrieve);

            try
            {
                CheckIfInitialized();
                throw new NotSupportedException("Machine lookup by IP Address is not supported by this provider.");
            }
            finally
            {
                FailedMachineLookups++;
                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Exit(Machine=null)");
            }
        }

        /// <summary>
        /// Single machine lookup with an explicit forest. An empty forest is rejected before any
        /// provider call, and the result is counted through RecordMachineLookup whether it
        /// succeeds, fails or throws.
        /// </summary>
        public Machine GetMachine(string forest, string domain, string identity, MachineProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            Machine containerObject = null;
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Enter(Forest={0},Domain={1},Identity={2},PropertiesToRetrieve={3})", forest, domain, identity, propertiesToRetrieve);
            try
            {
                CheckIfInitialized();
                if (String.IsNullOrEmpty(forest))
                {
                    throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
                }
                // Requested properties are passed as a raw ulong flag mask; the null argument
                // fills the resource-location position used by the forest-less Get overload.
                containerObject = (Machine)_objectDetailsProvider.Get<Machine>(forest, domain, identity, (ulong)propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, null, loggingId);
            }
            finally
            {
                RecordMachineLookup(containerObject, loggingId);
                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Exit(Machine={0})", containerObject.Trace());
            }

            return containerObject;
        }

        /// <summary>
        /// Resolves the domain to its forest and canonical name, then calls the forest-qualified
        /// overload, which does the counting.
        /// </summary>
        public Machine GetMachine(string domain, string identity, MachineProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            Machine machineObject = null;
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Enter(Domain={0},Identity={1},PropertiesToRetrieve={2},DirectoryServerHint={3})", domain, identity, propertiesToRetrieve, !string.IsNullOrEmpty(directoryServerHint) ? directoryServerHint : "*not-set*");

            try
            {
                Domain domainObject;
                try
                {
                    domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
                }
                catch (Exception e)
                {
                    throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
                }

                machineObject = GetMachine(domainObject.Forest, domainObject.Name, identity, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Exit(Machine={0})", machineObject.Trace());
            }

            return machineObject;
        }

        /// <summary>
        /// Forest-less lookup: the provider resolves the identity itself, optionally guided by a
        /// directory server hint and a resource location.
        /// </summary>
        public Machine GetMachine(string identity, MachineProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null, string resourceLocation = null)
        {
            Machine containerObject = null;
            // The format string labels both of the last two values "DirectoryServerHint", although
            // the fourth argument is the resource location.
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Enter(Identity={0},PropertiesToRetrieve={1},DirectoryServerHint={2},DirectoryServerHint={3})", identity, propertiesToRetrieve, !string.IsNullOrEmpty(directoryServerHint) ? directoryServerHint : "*not-set*", !string.IsNullOrEmpty(resourceLocation) ? resourceLocation : "*not-set*");

            try
            {
                CheckIfInitialized();
                containerObject = (Machine)_objectDetailsProvider.Get<Machine>(identity, (ulong)propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, resourceLocation, loggingId);
            }
            finally
            {
                RecordMachineLookup(containerObject, loggingId);
                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachine: Exit(Machine={0})", containerObject.Trace());
            }

            return containerObject;
        }

        /// <summary>
        /// Extracts a domain controller name from a hint of the form prefix, underscore, then
        /// Base64 of UTF-8 text. Only the "v2" prefix, compared without regard to case, is
        /// accepted; for text "host:port" the result is "host".
        /// </summary>
        private string DecodeDirectoryServer(string encodedServerData)
        {
            try
            {
                // Null is the "no usable hint" answer for every rejection path, and GetMachines
                // treats a non-empty hint that yields null as malformed.
                if(String.IsNullOrEmpty(encodedServerData))
                {
                    return null;
                }

                var parts = encodedServerData.Split('_');
                // Fewer than two underscore-separated parts means there is no encoded payload; any
                // parts after the second are ignored.
                if (parts == null || parts.Length == 0 || parts.Length < 2)
                {
                    return null;
                }

                var prefix = parts[0];
                if (string.IsNullOrEmpty(prefix) || !prefix.Equals("v2", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                var serverData = Convert.FromBase64String(parts[1]);
                // Everything before the first colon is the server; text without a colon is
                // returned whole.
                var serverParts = Encoding.UTF8.GetString(serverData).Split(':');
                
                StaticLogHelper.TraceMsg("Domain controller found in directoryServerHint - {0}", serverParts[0]);
                return serverParts[0];
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("Error Parsing directoryServerHint: {0}", ex);
                return null;
            }
        }

        /// <summary>
        /// Batch machine lookup in one domain. It uses the bulk API only when that feature is on,
        /// the domain is given, more than one identity is requested and any hint decodes cleanly;
        /// otherwise it looks machines up one at a time. Missing machines come back as placeholder
        /// objects rather than being dropped.
        /// </summary>
        public IEnumerable<Machine> GetMachines(string forest, string domain, IEnumerable<string> identities, MachineProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var machines = new List<Machine>();
            // Count enumerates the sequence, and later loops enumerate it again, so callers should
            // pass a materialized collection rather than a one-shot query.
            var totalMachineIdentitiesToGet = identities.Count();
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Enter(Forest={0},Domain={1},Identities={2},PropertiesToRetrieve={3},DirectoryServerHint={4})", forest, domain, totalMachineIdentitiesToGet, propertiesToRetrieve, !string.IsNullOrEmpty(directoryServerHint) ? directoryServerHint : "*not-set*");
            try
            {
                CheckIfInitialized();
                if (string.IsNullOrEmpty(forest))
                {
                    throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
                }

                var bulkCcMachineApisAreEnabled = _settings.IsFeatureEnabled(SiteFeature.BulkCcMachineApisAreEnabled);
                StaticLogHelper.TraceMsg("MachineIdentity.GetMachines() - Feature BulkCcMachineApisAreEnabled is: {0}", bulkCcMachineApisAreEnabled);

                // A hint that is present but cannot be decoded disables the bulk path, because the
                // bulk call needs the decoded domain controller name while the per-machine path
                // accepts the raw hint.
                var domainController = DecodeDirectoryServer(directoryServerHint);
                if (!string.IsNullOrEmpty(directoryServerHint) && string.IsNullOrEmpty(domainController))
                {
                    StaticLogHelper.TraceMsg("There was a problem parsing the directoryServerHint, therefore using the old lookup API.");
                    bulkCcMachineApisAreEnabled = false;
                }

                // Example: with the feature on, a domain given and three identities, the bulk
                // branch runs; with exactly one identity the single lookup is used even when the
                // feature is on.
                if (!bulkCcMachineApisAreEnabled || string.IsNullOrEmpty(domain) || totalMachineIdentitiesToGet == 1)
                {
                    StaticLogHelper.TraceMsg("Looking up machines old way - one at a time.");
                    foreach (var identity in identities)
                    {
                        try
                        {
                            var machine = GetMachine(forest, domain, identity, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
                            machines.Add(machine);
                        }
                        catch
                        {
                            var machine = new Machine { PossibleLookupFailure = true };
                            IdentityInfo.FillIdentityInfo(identity, ref machine);
                            machines.Add(machine);
                        }
                    }
                }
                else
                {
                    StaticLogHelper.TraceMsg("Looking up machines using CC Bulk APIs.");
                    var domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
                    var domainParentGuid = Guid.Empty;
                    if (domainObject != null && !string.IsNullOrWhiteSpace(domainObject.Parent))
                    {
                        // A parent that is not a GUID leaves domainParentGuid as Guid.Empty, since
                        // TryParse writes the empty value on failure.
                        Guid.TryParse(domainObject.Parent, out domainParentGuid);
                    }
                    // Domain qualifiers are removed from each identity before the bulk call, so
                    // the not-found check compares against these stripped names rather than the
                    // caller's originals.
                    var identitiesForCC = identities != null ? identities.Select(identityStr => _objectDetailsProvider.RemoveDomainFromIdentityString(identityStr)).ToList() : null;
                    // Page and limit of 0 are passed unchanged to the bulk lookup for every call
                    // in this class.
                    var page = 0;
                    var limit = 0;
                    var machinesFound = _objectDetailsProvider.LookupMachinesInBulk(
                        forest, 
                        domain, 
                        domainParentGuid, 
                        identitiesForCC, 
                        propertiesToRetrieve, 
                        true, 
                        page, 
                        limit, 
                        adminUserName, 
                        adminPassword, 
                        loggingId, 
                        domainController);

                    // Any stripped identity not matched by SID, SAM name or trimmed SAM account
                    // name in the found set gets a placeholder, so found plus not-found cover the
                    // whole request.
                    var machinesNotFound = CreateLookupFailedMachines(identitiesForCC, machinesFound);

                    StaticLogHelper.TraceMsg("CwsIdentity.GetMachines Bulk: (Total Machines: {0} Found: {1} Failed: {2})", totalMachineIdentitiesToGet, machinesFound?.Count, machinesNotFound?.Count);
                    machines.AddRange(machinesFound);
                    machines.AddRange(machinesNotFound);
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("CwsIdentity.GetMachines (forest & Domain) ERROR: {0}", ex);
                // Rethrow keeps the original stack trace; the finally still counts whatever
                // machines were collected before the failure.
                throw;
            }
            finally
            {
                // Local tallies exist only for the summary trace; the instance counters are
                // updated through RecordMachineLookup for each entry.
                var successfulMachineLookups = 0;
                var failedMachineLookups = 0;
                foreach (var machine in machines)
                {
                    RecordMachineLookup(machine, loggingId);
                    if (machine != null && !machine.PossibleLookupFailure)
                    {
                        successfulMachineLookups++;
                    }
                    else
                    {
                        failedMachineLookups++;
                    }
                }

                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceMsg("CwsIdentity.GetMachines: (Total Machines: {0} Found: {1} Failed: {2})", totalMachineIdentitiesToGet, successfulMachineLookups, failedMachineLookups);
            }

            return machines;
        }

        /// <summary>
        /// Resolves the domain, then uses the forest-qualified batch overload; the exit trace calls
        /// Count on a list, so it does not trigger a further lookup.
        /// </summary>
        public IEnumerable<Machine> GetMachines(string domain, IEnumerable<string> identities, MachineProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Enter(Domain={0},Identities={1},PropertiesToRetrieve={2},DirectoryServerHint={3})", domain, identities.Count(), propertiesToRetrieve, !string.IsNullOrEmpty(directoryServerHint) ? directoryServerHint : "*not-set*");
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            var results = GetMachines(domainObject.Forest, domainObject.Name, identities, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Exit(Machines Found={0})", results.Count());

            return results;
        }

        /// <summary>
        /// Batch machine lookup with no domain given. Identities whose domain can be determined are
        /// grouped by domain and looked up in parallel bulk calls; the rest, or all of them when
        /// bulk is disabled, are looked up one at a time.
        /// </summary>
        public IEnumerable<Machine> GetMachines(IEnumerable<string> identities, MachineProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            // A ConcurrentBag because the parallel per-domain callbacks add to it concurrently; as
            // a result, the returned order does not follow the input order.
            var machines = new ConcurrentBag<Machine>();
            var totalMachineIdentitiesToGet = identities.Count();
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Enter(Identities={0},PropertiesToRetrieve={1},DirectoryServerHint={2})", totalMachineIdentitiesToGet, propertiesToRetrieve, !string.IsNullOrEmpty(directoryServerHint) ? directoryServerHint : "*not-set*");
            try
            {
                CheckIfInitialized();
                var identitiesWithoutDomains = Enumerable.Empty<string>();

                var bulkCcMachineApisAreEnabled = _settings.IsFeatureEnabled(SiteFeature.BulkCcMachineApisAreEnabled);
                StaticLogHelper.TraceMsg("MachineIdentity.GetMachines() - Feature BulkCcMachineApisAreEnabled is: {0}", bulkCcMachineApisAreEnabled);

                var domainController = DecodeDirectoryServer(directoryServerHint);
                if (!string.IsNullOrEmpty(directoryServerHint) && string.IsNullOrEmpty(domainController))
                {
                    StaticLogHelper.TraceMsg("There was a problem parsing the directoryServerHint, therefore using the old lookup API.");
                    bulkCcMachineApisAreEnabled = false;
                }

                // Bulk needs the feature enabled, a valid or absent hint, and more than one
                // identity; with a single identity the sequential path handles everything.
                if (bulkCcMachineApisAreEnabled && totalMachineIdentitiesToGet > 1)
                {
                    StaticLogHelper.TraceMsg("Looking up machines using CC Bulk APIs.");
                    var domainsAndIdentities = new List<Tuple<ApiGetDomainsResult, string>>();
                    var identitiesWithoutDomainInfo = new List<string>();

                    foreach (var identity in identities)
                    {
                        // Splits each identity into its domain record and bare name; a null on
                        // either side sends the identity to the sequential path instead of the
                        // bulk groups.
                        var (domain, userName) = _objectDetailsProvider.GetProperIdentityAndDomainInfo(identity, null, adminUserName, adminPassword, loggingId);
                        if (domain != null && userName != null)
                        {
                            domainsAndIdentities.Add(new Tuple<ApiGetDomainsResult, string>(domain, userName));
                        }
                        else
                        {
                            identitiesWithoutDomainInfo.Add(identity);
                        }
                    }

                    StaticLogHelper.TraceMsg("Machine identities with domains: {0} Identities without domain info: {1}", domainsAndIdentities.Count, identitiesWithoutDomainInfo.Count);

                    // Grouping by domain name gives one bulk call per domain, for example five
                    // identities across two domains become two calls.
                    var domainGroups = domainsAndIdentities.GroupBy(itm => itm.Item1.DomainName);

                    StaticLogHelper.TraceMsg("Number of domainGroups: {0}.", domainGroups.Count());

                    var domainsAndFilters = new List<Tuple<ApiGetDomainsResult, List<string>>>();
                    foreach (var domainGroup in domainGroups)
                    {
                        // The first tuple of a group supplies the domain record for the whole
                        // group, since all members share the same domain name.
                        var domain = domainGroup?.FirstOrDefault()?.Item1;
                        var identitiesInGroup = domainGroup.Select(itmTuple => itmTuple.Item2).ToList();
                        domainsAndFilters.Add(new Tuple<ApiGetDomainsResult, List<string>>(domain, identitiesInGroup));
                    }

                    StaticLogHelper.TraceMsg("Number of domainsAndFilters: {0}.", domainsAndFilters.Count);

                    // Groups run concurrently, so the object details provider and the settings
                    // provider must tolerate parallel calls; an exception in any group surfaces as
                    // an AggregateException, which is logged and rethrown below.
                    Parallel.ForEach(domainsAndFilters, tupleItem =>
                    {
                        // Inside this callback the deconstructed identities list holds only the
                        // bare names of this domain's group, not the method's full input.
                        var (domain, identities) = tupleItem;

                        var domainParentGuid = Guid.Empty;
                        var domainName = (string)null;
                        var forestName = (string)null;
                        if (domain != null)
                        {
                            forestName = domain.ForestName;
                            domainName = domain.DomainName;
                            if (!string.IsNullOrEmpty(domain.Parent))
                            {
                                Guid.TryParse(domain.Parent, out domainParentGuid);
                            }
                        }
                        int page = 0, limit = 0;

                        var machinesFound = _objectDetailsProvider.LookupMachinesInBulk(
                           forestName,
                           domainName,
                           domainParentGuid,
                           identities,
                           propertiesToRetrieve,
                           true,
                           page,
                           limit,
                           adminUserName,
                           adminPassword,
                           loggingId,
                           domainController);

                        // Placeholders for this group are computed against the same bare names
                        // sent to the bulk call.
                        var machinesNotFound = CreateLookupFailedMachines(identities, machinesFound);

                        foreach (var machine in machinesFound)
                        {
                            machines.Add(machine);
                        }

                        foreach (var machine in machinesNotFound)
                        {
                            machines.Add(machine);
                        }
                    });

                    StaticLogHelper.TraceMsg("Num of identitiesWithoutDomains: {0}. Will find these the old way - one at a time.", identitiesWithoutDomainInfo.Count);
                    identitiesWithoutDomains = identitiesWithoutDomainInfo;
                }
                else
                {
                    StaticLogHelper.TraceMsg("FF BulkCcMachineApisAreEnabled is DISABLED or looking up only 1 machine. Using Old method to get machines one at a time.");
                    identitiesWithoutDomains = identities;
                }

                // Identities reaching this loop use the provider's forest-less Get, keeping the
                // raw directory server hint and no resource location.
                if (identitiesWithoutDomains.Any())
                {
                    StaticLogHelper.TraceMsg("Looking up machines old way - one at a time.");
                    foreach (var identity in identitiesWithoutDomains)
                    {
                        try
                        {
                            var machine = (Machine)_objectDetailsProvider.Get<Machine>(identity, (ulong)propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, null, loggingId);
                            machines.Add(machine);
                        }
                        catch (Exception)
                        {
                            var machine = new Machine { PossibleLookupFailure = true };
                            IdentityInfo.FillIdentityInfo(identity, ref machine);
                            machines.Add(machine);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceErr("CwsIdentity.GetMachines (No forest/Domain) ERROR: {0}", ex);
                throw;
            }
            finally
            {
                // The finally runs after the parallel work has completed, because Parallel.ForEach
                // does not return until every group has finished.
                var successfulMachineLookups = 0;
                var failedMachineLookups = 0;
                foreach (var machine in machines)
                {
                    RecordMachineLookup(machine, loggingId);
                    if (machine != null && !machine.PossibleLookupFailure)
                    {
                        successfulMachineLookups++;
                    }
                    else
                    {
                        failedMachineLookups++;
                    }
                }

                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceMsg("CwsIdentity.GetMachines: (Total Machines: {0} Found: {1} Failed: {2})", totalMachineIdentitiesToGet, successfulMachineLookups, failedMachineLookups);
            }

            return machines;
        }

        /// <summary>
        /// Pattern search for machines under a container, passing SearchOptions fields through as
        /// separate arguments.
        /// </summary>
        public IEnumerable<Machine> GetMachines(string forest, string domain, Guid parentContainerGuid, string namePattern, MachineProperties propertiesToRetrieve, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var machines = new List<Machine>();
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Enter(Forest={0},Domain={1},ParentGuid={2},NamePattern={3},PropertiesToRetrieve={4},SearchOptions={5})", forest, domain, parentContainerGuid, namePattern, propertiesToRetrieve, searchOptions);
            try
            {
                CheckIfInitialized();
                machines.AddRange(_objectDetailsProvider.GetMachines(forest, domain, parentContainerGuid, namePattern, propertiesToRetrieve, searchOptions.PatternMatchType, searchOptions.Recursive, searchOptions.Skip, searchOptions.Limit, adminUserName, adminPassword, directoryServerHint, loggingId));
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Exit(Machines Found={0})", machines.Count);
            }

            return machines;
        }

        /// <summary>
        /// Domain-only form of the pattern search: resolves the forest, then delegates with the
        /// canonical domain name.
        /// </summary>
        public IEnumerable<Machine> GetMachines(string domain, Guid parentContainerGuid, string namePattern, MachineProperties propertiesToRetrieve, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Enter(Domain={0},ParentGuid={1},NamePattern={2},PropertiesToRetrieve={3},SearchOptions={4})", domain, parentContainerGuid, namePattern, propertiesToRetrieve, searchOptions);
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            var results = GetMachines(domainObject.Forest, domainObject.Name, parentContainerGuid, namePattern, propertiesToRetrieve, searchOptions, adminUserName, adminPassword, directoryServerHint, loggingId);
            StaticLogHelper.TraceEntryExit("CwsIdentity.GetMachines: Exit(Machines Found={0})", results.Count());

            return results;
        }

        /// <summary>
        /// Convenience overload with no resource location; it forwards null so the provider
        /// receives no location for the new machine.
        /// </summary>
        public Machine CreateMachine(string domain, string parentou, string machineName, SecureString password, out string directoryServerHint, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Enter(Domain={0},Parent={1},MachineName={2})", domain, parentou, machineName);
            var machine = CreateMachine(domain, parentou, machineName, password, null, out directoryServerHint, adminUserName, adminPassword, loggingId);
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Exit({0})", machine.Trace());
            return machine;
        }

        public Machine CreateMachine(string forest, string domain, string parentou, string machineName, SecureString password, out string directoryServerHint, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Enter(Forest={0},Domain={1},Parent={2},MachineName={3})", forest, domain, parentou, machineName);
            var machine = CreateMachine(forest, domain, parentou, machineName, password, null, out directoryServerHint, adminUserName, adminPassword, loggingId);
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Exit({0})", machine.Trace());
            return machine;
        }

        /// <summary>
        /// Resolves the forest from the domain, then creates the machine; the caller's domain
        /// string, not the resolved Name, is passed on.
        /// </summary>
        public Machine CreateMachine(string domain, string parentou, string machineName, SecureString password, Guid? resourceLocationId, out string directoryServerHint, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Enter(Domain={0},Parent={1},MachineName={2},resourceLocationId={3})", domain, parentou, machineName, resourceLocationId.HasValue ? resourceLocationId.Value.ToString() : "*not-specified*");

            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            var machine = CreateMachine(domainObject.Forest, domain, parentou, machineName, password, resourceLocationId, out directoryServerHint, adminUserName, adminPassword, loggingId);
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Exit({0})", machine.Trace());

            return machine;
        }

        /// <summary>
        /// Creates a machine account and reports through directoryServerHint the server that
        /// handled it. The hint is set to null first, so it stays null on every failure path,
        /// including a thrown exception.
        /// </summary>
        public Machine CreateMachine(string forestName, string domainName, string parentou, string machineName, SecureString password, Guid? resourceLocationId, out string directoryServerHint, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            directoryServerHint = null;
            Machine machineObject = null;
            StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Enter(Forest={0},Domain={1},Parent={2},MachineName={3},resourceLocationId={4})", forestName, domainName, parentou, machineName, resourceLocationId.HasValue ? resourceLocationId.Value.ToString() : "*not-specified*");

            try
            {
                CheckIfInitialized();
                // All machine properties are requested, so the returned object carries the
                // DirectoryServer value used for the hint below.
                machineObject = _objectDetailsProvider.NewMachine(forestName, domainName, parentou, machineName, password, adminUserName, adminPassword, MachineProperties.All, resourceLocationId, loggingId);
            }
            finally
            {
                if (machineObject != null && !machineObject.PossibleLookupFailure)
                {
                    // Only a successful creation publishes its directory server, letting callers
                    // direct follow-up operations to the server that made the account.
                    directoryServerHint = machineObject.DirectoryServer;
                    SuccessfulMachineCreations++;
                }
                else
                {
                    FailedMachineCreations++;
                }
                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.CreateMachine: Exit({0})", machineObject.Trace());
            }

            return machineObject;
        }

        /// <summary>
        /// Resolves the forest from the domain name and forwards to the forest-qualified removal.
        /// </summary>
        public void RemoveMachine(string domain, string machineName, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.RemoveMachine: Enter(Domain={0},MachineName={1})", domain, machineName);
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            RemoveMachine(domainObject.Forest, domain, machineName, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Removes a machine account; the boolean returned by the provider decides which removal
        /// counter the finally increments.
        /// </summary>
        public void RemoveMachine(string forestName, string domainName, string machineName, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var anyErrors = false;
            StaticLogHelper.TraceEntryExit("CwsIdentity.RemoveMachine: Enter(Forest={0},Domain={1},MachineName={2})", forestName, domainName, machineName);
            try
            {
                CheckIfInitialized();
                anyErrors = _objectDetailsProvider.RemoveMachine(forestName, domainName, machineName, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                if (anyErrors)
                {
                    SuccessfulMachineRemovals++;
                }
                else
                {
                    FailedMachineRemovals++;
                }
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Resolves the forest from the domain name and forwards to the forest-qualified password
        /// change.
        /// </summary>
        public void SetMachinePassword(string domain, string machineName, SecureString oldPassword, SecureString newPassword, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.SetMachinePassword: Enter(Domain={0},MachineName={1})", domain, machineName);
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            SetMachinePassword(domainObject.Forest, domain, machineName, oldPassword, newPassword, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Changes a machine account password; the provider's boolean result chooses between the
        /// success and failure password counters.
        /// </summary>
        public void SetMachinePassword(string forestName, string domainName, string machineName, SecureString oldPassword, SecureString newPassword, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var anyErrors = false;
            StaticLogHelper.TraceEntryExit("CwsIdentity.SetMachinePassword: Enter(Forest={0},Domain={1},MachineName={2})", forestName, domainName, machineName);
            try
            {
                CheckIfInitialized();
                anyErrors = _objectDetailsProvider.SetMachinePassword(forestName, domainName, machineName, oldPassword, newPassword, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                if (anyErrors)
                {
                    SuccessfulMachinePasswordChanges++;
                }
                else
                {
                    FailedMachinePasswordChanges++;
                }
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Resolves the forest from the domain name and forwards the certificate update with the
        /// same credentials and hint.
        /// </summary>
        public void SetMachineUserCertificate(string domain, string machineName, string userCertificate, string adminUserName, SecureString adminPassword, string adminPasswordKey = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.SetMachineUserCertificate: Enter(DomainName={0}, MachineName={1})", domain, machineName);

            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }


            SetMachineUserCertificate(domainObject.Forest, domain, machineName, userCertificate, adminUserName, adminPassword, adminPasswordKey, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Writes a user certificate to a machine account. Note that the provider's argument order
        /// places the admin credentials before the certificate, unlike this method's signature.
        /// </summary>
        public void SetMachineUserCertificate(string forest, string domain, string machineName, string userCertificate, string adminUserName, SecureString adminPassword, string adminPasswordKey = null, string directoryServerHint = null, string loggingId = null)
        {
            var anyErrors = false;
            StaticLogHelper.TraceEntryExit("CwsIdentity.SetMachineUserCertificate: Enter(Forest={0}, Domain={1}, MachineName={2})", forest, domain, machineName);
            try
            {
                CheckIfInitialized();
                anyErrors = _objectDetailsProvider.SetMachineUserCertificate(forest, domain, machineName, adminUserName, adminPassword, adminPasswordKey, userCertificate, directoryServerHint, loggingId);
            }
            finally
            {
                if (anyErrors)
                {
                    SuccessfulUserCertificateUpdate++;
                }
                else
                {
                    FailedUserCertificateUpdate++;
                }
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Resolves the forest, then disables the machine; neither this nor EnableMachine updates
        /// any counter.
        /// </summary>
        public void DisableMachine(string domain, string machineName, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.DisableMachine: Enter(Domain={0},MachineName={1})", domain, machineName);
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            DisableMachine(domainObject.Forest, domain, machineName, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Disables a machine account through the provider; the only bookkeeping is the last-used
        /// stamp.
        /// </summary>
        public void DisableMachine(string forestName, string domainName, string machineName, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.DisableMachine: Enter(Forest={0},Domain={1},MachineName={2})", forestName, domainName, machineName);
            try
            {
                CheckIfInitialized();
                _objectDetailsProvider.DisableMachine(forestName, domainName, machineName, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Resolves the forest from the domain name and forwards to the forest-qualified enable
        /// call.
        /// </summary>
        public void EnableMachine(string domain, string machineName, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.EnableMachine: Enter(Domain={0},MachineName={1})", domain, machineName);
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            EnableMachine(domainObject.Forest, domain, machineName, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Enables a machine account through the provider, stamping only the last-used time.
        /// </summary>
        public void EnableMachine(string forestName, string domainName, string machineName, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            StaticLogHelper.TraceEntryExit("CwsIdentity.EnableMachine: Enter(Forest={0},Domain={1},MachineName={2})", forestName, domainName, machineName);
            try
            {
                CheckIfInitialized();
                _objectDetailsProvider.EnableMachine(forestName, domainName, machineName, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Builds placeholders for requested identities that the bulk result did not return. A
        /// found machine matches on SID, SAM name, or SAM account name without trailing '$'; for
        /// example "PC01$" satisfies a request for "PC01". Matching is case-sensitive and scans the
        /// found set once per identity.
        /// </summary>
        private List<Machine> CreateLookupFailedMachines(IEnumerable<string> originalIdentities, IEnumerable<Machine> foundIdentities)
        {
            var result = new List<Machine>();
            foreach (var identity in originalIdentities)
            {
                if (foundIdentities.FirstOrDefault(itm => itm.Sid == identity || itm.SamName == identity || itm.SamAccountName?.TrimEnd(new[] { '$' }) == identity) == null)
                {
                    var machine = new Machine { PossibleLookupFailure = true };
                    IdentityInfo.FillIdentityInfo(identity, ref machine);
                    result.Add(machine);
                }
            }
            return result;
        }

        /// <summary>
        /// Central success test for machine counters: null or PossibleLookupFailure counts as a
        /// failure. The loggingId argument is unused here.
        /// </summary>
        private void RecordMachineLookup(Machine machine, string loggingId = null)
        {
            if (machine != null && !machine.PossibleLookupFailure)
            {
                SuccessfulMachineLookups++;
            }
            else
            {
                FailedMachineLookups++;
            }
        }

        /// <summary>
        /// Site search without a domain: forwards with a null domain name.
        /// </summary>
        public IEnumerable<Site> GetSites(string forestName, string hostOrIP, SearchOptions searchOptions,
            SiteProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            return GetSites(forestName, null, hostOrIP, searchOptions, propertiesToRetrieve, adminUserName, adminPassword, loggingId);
        }

        /// <summary>
        /// Site search. Any failure, including the initialization check, is rewrapped as
        /// IdentityLookupFailureException whose message names hostOrIP when one was given.
        /// </summary>
        public IEnumerable<Site> GetSites(string forestName, string domainName, string hostOrIP, SearchOptions searchOptions,
            SiteProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            var results = new List<Site>();

            try
            {
                CheckIfInitialized();
                results.AddRange(_objectDetailsProvider.GetSites(forestName, domainName, searchOptions.Skip, searchOptions.Limit,
                    hostOrIP, adminUserName, adminPassword, propertiesToRetrieve, loggingId));
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException(string.IsNullOrEmpty(hostOrIP) ? "Lookup cannot be performed as no sites can be located" : "No sites found for the specified HostOrIP: " + hostOrIP, e);
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }

            return results;
        }

        /// <summary>
        /// Single-site lookup without a domain: forwards with a null domain name.
        /// </summary>
        public Site GetSite(string forestName, string siteName, SiteProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            return GetSite(forestName, null, siteName, propertiesToRetrieve, adminUserName, adminPassword, loggingId);
        }

        /// <summary>
        /// Single-site lookup. An IdentityException from the provider becomes
        /// IdentityNotFoundException carrying the inner exception's message; other exceptions pass
        /// through unchanged, and both are counted as failed site lookups.
        /// </summary>
        public Site GetSite(string forestName, string domainName, string siteName, SiteProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string loggingId = null)
        {
            Site siteObject = null;
            try
            {
                CheckIfInitialized();
                siteObject = _objectDetailsProvider.GetSite(forestName, domainName, siteName, adminUserName, adminPassword, propertiesToRetrieve, loggingId);
            }
            catch (IdentityException ex)
            {
                throw new IdentityNotFoundException(ex.InnerException.Message);
            }
            finally
            {
                if (siteObject != null && !siteObject.PossibleLookupFailure)
                {
                    SuccessfulSiteLookups++;
                }
                else
                {
                    FailedSiteLookups++;
                }

                providerLastUsed = DateTime.UtcNow;
            }

            return siteObject;
        }

        /// <summary>
        /// Authenticates a user with a password. A null result is turned into an InvalidCredentials
        /// exception, so callers never receive null on failure; LogonType is accepted but not
        /// forwarded.
        /// </summary>
        public User ValidateUser(string domainName, string userName, SecureString password, LogonType logonType, UserProperties propertiesToRetrieve, string directoryServerHint = null, string loggingId = null)
        {
            User userObject = null;
            try
            {
                CheckIfInitialized();
                userObject = _objectDetailsProvider.Authenticate(domainName, userName, password, propertiesToRetrieve, directoryServerHint, loggingId);
                if (userObject == null)
                {
                    throw new IdentityCredentialsException(CredentialError.InvalidCredentials, "Account validation failed");
                }
            }
            finally
            {
                if (userObject != null && !userObject.PossibleLookupFailure)
                {
                    SuccessfulUserValidations++;
                }
                else
                {
                    FailedUserValidations++;
                }
                providerLastUsed = DateTime.UtcNow;
            }

            return userObject;
        }

        /// <summary>
        /// Forest-qualified authentication with the same null-to-exception rule and validation
        /// counting as the overload above.
        /// </summary>
        public User ValidateUser(string forestName, string domainName, string userName, SecureString password, LogonType logonType, UserProperties propertiesToRetrieve, string directoryServerHint = null, string loggingId = null)
        {
            User userObject = null;
            try
            {
                CheckIfInitialized();
                userObject = _objectDetailsProvider.Authenticate(forestName, domainName, userName, password, propertiesToRetrieve, directoryServerHint, loggingId);
                if (userObject == null)
                {
                    throw new IdentityCredentialsException(CredentialError.InvalidCredentials, "Account validation failed");
                }
            }
            finally
            {
                if (userObject != null && !userObject.PossibleLookupFailure)
                {
                    SuccessfulUserValidations++;
                }
                else
                {
                    FailedUserValidations++;
                }
                providerLastUsed = DateTime.UtcNow;
            }

            return userObject;
        }

        /// <summary>
        /// Changes a user's password. The error flag starts true and is cleared only after
        /// ResetPassword returns, so any exception counts as a failed change.
        /// </summary>
        public void SetUserPassword(string forestName, string domainName, string userName, SecureString oldPassword, SecureString newPassword, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var anyErrors = true;
            try
            {
                CheckIfInitialized();
                _objectDetailsProvider.ResetPassword(forestName, domainName, userName, oldPassword, newPassword, adminUserName, adminPassword, directoryServerHint, loggingId);
                anyErrors = false;
            }
            finally
            {
                if (anyErrors)
                {
                    FailedUserPasswordChanges++;
                }
                else
                {
                    SuccessfulUserPasswordChanges++;
                }

                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Resolves the forest and delegates. Unlike most domain-only overloads, GetDomain
        /// exceptions propagate as thrown rather than being rewrapped.
        /// </summary>
        public void SetUserPassword(string domainName, string userName, SecureString oldPassword, SecureString newPassword, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var domain = GetDomain(domainName, DomainProperties.Forest, adminUserName, adminPassword, loggingId);
            SetUserPassword(domain.Forest, domainName, userName, oldPassword, newPassword, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// User lookup with explicit forest and domain; counted through RecordUserLookup even when
        /// the provider throws.
        /// </summary>
        public User GetUser(string forest, string domain, string identity, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            User result = null;
            try
            {
                CheckIfInitialized();
                result = (User)_objectDetailsProvider.Get<User>(forest, domain, identity, (ulong)propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
            }
            finally
            {
                RecordUserLookup(result, loggingId);
                providerLastUsed = DateTime.UtcNow;
            }

            return result;
        }

        /// <summary>
        /// Resolves the domain to forest and canonical name, then delegates to the forest-qualified
        /// user lookup.
        /// </summary>
        public User GetUser(string domain, string identity, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            return GetUser(domainObject.Forest, domainObject.Name, identity, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint,
                loggingId);
        }

        /// <summary>
        /// Forest-less user lookup with an optional per-request timeout. The timeout is set through
        /// a static on ObjectDetailsProvider, so it is shared state rather than per-instance.
        /// </summary>
        public User GetUser(string identity, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null, int? requestTimeOutMs = null)
        {
            User result = null;
            try
            {
                CheckIfInitialized();
                ObjectDetailsProvider.SetRequestTimeOutMs(requestTimeOutMs);
                result = (User)_objectDetailsProvider.Get<User>(identity, (ulong)propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, null, loggingId);
            }
            finally
            {
                RecordUserLookup(result, loggingId);
                providerLastUsed = DateTime.UtcNow;
                // The timeout is reset to null in the finally so a later lookup does not inherit
                // this call's value, even after an exception.
                ObjectDetailsProvider.SetRequestTimeOutMs(null);
            }
            
            return result;
        }

        /// <summary>
        /// Looks up one user through a directory context; the filter attribute depends on the
        /// identity provider type. No initialization check or counters apply.
        /// </summary>
        public User GetUser(string identity, DirectoryContext directoryContext, List<string> attributes = null, bool includeGroupInfo = false, string loggingId = null)
        {
            if (directoryContext != null)
            {
                var requestQueryOptions = GetRequestQueryOptions(identity, directoryContext, attributes);
                return _objectDetailsProvider.GetUniversalClaimsUser(requestQueryOptions, directoryContext, includeGroupInfo, loggingId);
            }
            else
            {
                throw new IdentityLookupFailureException("GetUser: Lookup cannot be performed because directory context is null");
            }
        }

        /// <summary>
        /// Like the directory-context lookup above, but with credentials resolved for the given
        /// tenant, served from the credential caches when possible.
        /// </summary>
        public User GetUserInTenantDirectory(string identity, DirectoryContext directoryContext, TenantContext tenantContext, List<string> attributes = null, bool includeGroupInfo = false, string loggingId = null)
        {
            if (directoryContext != null)
            {
                var requestQueryOptions = GetRequestQueryOptions(identity, directoryContext, attributes);
                // Resolves the tenant's customer ID and service keys, using the caches when
                // enabled and filling them on a miss.
                GetServiceKeyParametersForTenant(tenantContext, out string tenantId, out ServiceKeyParameters serviceKeyParameters);
                return _objectDetailsProvider.GetUniversalClaimsUser(requestQueryOptions, directoryContext, includeGroupInfo, loggingId, tenantId, serviceKeyParameters);
            }
            else
            {
                throw new IdentityLookupFailureException("GetUser: Lookup cannot be performed because directory context is null");
            }
        }

        /// <summary>
        /// Looks up each identity separately with an ambiguous-name filter taking one result. A
        /// failure yields a bare placeholder marked PossibleLookupFailure, not filled from the
        /// identity text.
        /// </summary>
        public IEnumerable<User> GetUsers(IEnumerable<string> identities, DirectoryContext directoryContext, List<string> attributes = null, bool includeGroupInfo = false, string loggingId = null)
        {
            if (identities == null)
            {
                throw new ArgumentNullException(nameof(identities));
            }
            if (directoryContext == null)
            {
                throw new IdentityLookupFailureException("GetUsers: Lookup cannot be performed because directory context is null");
            }

            var result = new List<User>();
            foreach (var identity in identities)
            {
                User user;
                try
                {
                    var requestQueryOptions = new RequestQueryOptions { Filter = "anr eq " + identity, Take = 1, Attributes = attributes };
                    user = _objectDetailsProvider.GetUniversalClaimsUser(requestQueryOptions, directoryContext, includeGroupInfo, loggingId);
                }
                catch
                {
                    user = new User { PossibleLookupFailure = true };
                }
                result.Add(user);
            }
            return result;
        }

        /// <summary>
        /// Searches users whose names start with match, capped at 100 results: a Limit of 20 takes
        /// 20, a Limit of 250 or no SearchOptions takes 100. An empty match or "*" applies no
        /// filter.
        /// </summary>
        public IEnumerable<User> GetUsers(string match, DirectoryContext directoryContext, SearchOptions searchOptions, List<string> attributes = null, bool includeGroupInfo = false, string loggingId = null)
        {
            if (directoryContext == null)
            {
                throw new IdentityLookupFailureException("GetUsers: Lookup cannot be performed because directory context is null");
            }

            var requestQueryOptions = new RequestQueryOptions { Take = (searchOptions != null && searchOptions.Limit <= 100) ? searchOptions.Limit : 100, Attributes = attributes };
            if (!string.IsNullOrEmpty(match) && match != "*")
            {
                requestQueryOptions.Filter = "anr sw " + match;
            }
            return _objectDetailsProvider.GetUniversalClaimsUsers(requestQueryOptions, directoryContext, includeGroupInfo, loggingId);
        }

        /// <summary>
        /// Batch user lookup in one domain. The bulk path runs only with the feature on and a
        /// domain given; unlike the machine batch, a single identity still uses bulk, and no
        /// directory server hint is passed to the bulk call.
        /// </summary>
        public IEnumerable<User> GetUsers(string forest, string domain, IEnumerable<string> identities, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            var users = new List<User>();
            try
            {
                CheckIfInitialized();
                if (string.IsNullOrEmpty(forest))
                {
                    throw new IdentityLookupFailureException("Lookup cannot be performed as no forest name was specified");
                }

                var bulkCcUserApisAreEnabled = _settings.IsFeatureEnabled(SiteFeature.BulkCcUserApisAreEnabled);
                StaticLogHelper.TraceMsg("UserIdentity.GetUsers() - Feature BulkCcUserApisAreEnabled is: {0}", bulkCcUserApisAreEnabled);

                if (!bulkCcUserApisAreEnabled || string.IsNullOrEmpty(domain))
                {
                    StaticLogHelper.TraceMsg("UserIdentity.GetUsers() - Getting users the old way - one at a time.");
                    foreach (var identity in identities)
                    {
                        User user;
                        try
                        {
                            user = GetUser(forest, domain, identity, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, loggingId);
                        }
                        catch
                        {
                            user = new User { PossibleLookupFailure = true };
                            IdentityInfo.FillIdentityInfo(identity, ref user);
                        }
                        users.Add(user);
                    }

                    // The early return still runs the finally, so per-user counting and the
                    // summary trace happen on both paths.
                    return users;
                }

                // Get users using the new Bulk CC User APIs
                StaticLogHelper.TraceMsg("UserIdentity.GetUsers() - Getting users using CC Bulk APIs.");
                var domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
                var domainParentGuid = Guid.Empty;
                if (domainObject != null && !string.IsNullOrWhiteSpace(domainObject.Parent))
                {
                    Guid.TryParse(domainObject.Parent, out domainParentGuid);
                }
                // Identities lose their domain qualifier before the bulk call, and placeholders
                // are computed against these stripped forms.
                var identitiesForCC = identities != null ? identities.Select(identityStr => _objectDetailsProvider.RemoveDomainFromIdentityString(identityStr)).ToList() : null;
                var usersFound = _objectDetailsProvider.LookupUsersOrGroupsInBulk(
                    forest, domain, domainParentGuid, identitiesForCC, UserType.User, propertiesToRetrieve, true, 0, 0, adminUserName, adminPassword, loggingId);

                // Placeholders cover identities whose SID, SAM name or principal name does not
                // appear among the users found.
                var usersNotFound = CreateLookupFailedUsers(identitiesForCC, usersFound);

                users.AddRange(usersFound);
                users.AddRange(usersNotFound);
            }
            finally
            {
                var successfulUserLookups = 0;
                var failedUserLookups = 0;
                foreach (var user in users)
                {
                    RecordUserLookup(user, loggingId);
                    if (user != null && !user.PossibleLookupFailure)
                    {
                        successfulUserLookups++;
                    }
                    else
                    {
                        failedUserLookups++;
                    }
                }

                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetUsers: Exit (Total Users: {0} Found: {1} Failed: {2})", users.Count, successfulUserLookups, failedUserLookups);
            }

            return users;
        }

        /// <summary>
        /// Resolves the domain, rejecting a null result explicitly, then delegates to the
        /// forest-qualified batch user lookup.
        /// </summary>
        public IEnumerable<User> GetUsers(string domain, IEnumerable<string> identities, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            if (domainObject == null)
            {
                throw new IdentityLookupFailureException($"Lookup cannot be performed. No domain information was found for this domain: {domain}.");
            }

            return GetUsers(domainObject.Forest, domainObject.Name, identities, propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint,
                loggingId);
        }

        /// <summary>
        /// Batch user lookup with no domain given. With the feature on, identities are split by
        /// resolved domain and looked up in parallel bulk calls, with unresolved ones handled
        /// individually; with it off, every identity is handled individually.
        /// </summary>
        public IEnumerable<User> GetUsers(IEnumerable<string> identities, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            // ConcurrentBag because the parallel per-domain callbacks add to it concurrently;
            // result order does not match input order.
            var users = new ConcurrentBag<User>();
            try
            {
                CheckIfInitialized();

                var identitiesWithoutDomains = Enumerable.Empty<string>();
                if (_settings.IsFeatureEnabled(SiteFeature.BulkCcUserApisAreEnabled))
                {
                    StaticLogHelper.TraceMsg("UserIdentity.GetUsers() - Enter Bulk AD User Look up.");
                    var domainsAndIdentities = new List<Tuple<ApiGetDomainsResult, string>>();
                    var identitiesWithoutDomainInfo = new List<string>();

                    foreach (var identity in identities)
                    {
                        // An identity whose domain or bare name cannot be determined goes to the
                        // individual lookup path below.
                        var (domain, userName) = _objectDetailsProvider.GetProperIdentityAndDomainInfo(identity, null, adminUserName, adminPassword, loggingId);
                        if (domain != null && userName != null)
                        {
                            domainsAndIdentities.Add(new Tuple<ApiGetDomainsResult, string>(domain, userName));
                        }
                        else
                        {
                            identitiesWithoutDomainInfo.Add(identity);
                        }
                    }

                    StaticLogHelper.TraceMsg("Identities with domains: {0} Identities without domain info: {1}", domainsAndIdentities.Count, identitiesWithoutDomainInfo.Count);

                    // One bulk call is made per distinct domain name; the first tuple in each
                    // group supplies the domain record.
                    var domainGroups = domainsAndIdentities.GroupBy(itm => itm.Item1.DomainName);
                    StaticLogHelper.TraceMsg("Num of domainGroups: {0}.", domainGroups.Count());

                    var domainsAndFilters = new List<Tuple<ApiGetDomainsResult, List<string>>>();
                    foreach (var domainGroup in domainGroups)
                    {
                        var domainObject = domainGroup?.FirstOrDefault()?.Item1;
                        var identitiesToLookup = domainGroup.Select(itmTuple => itmTuple.Item2).ToList();
                        domainsAndFilters.Add(new Tuple<ApiGetDomainsResult, List<string>>(domainObject, identitiesToLookup));
                    }
                    StaticLogHelper.TraceMsg("Num of domainsAndFilters: {0}.", domainsAndFilters.Count);
                    // Domains are processed in parallel; an exception from any group surfaces as
                    // an AggregateException, and this method has no catch, so it propagates after
                    // the finally has counted what was gathered.
                    Parallel.ForEach(domainsAndFilters, tupleItem =>
                    {
                        // The deconstructed identities list holds only this group's bare names.
                        var (domain, identities) = tupleItem;

                        var domainParentGuid = Guid.Empty;
                        var domainName = (string)null;
                        var forestName = (string)null;
                        if (domain != null)
                        {
                            forestName = domain.ForestName;
                            domainName = domain.DomainName;
                            if (!string.IsNullOrEmpty(domain.Parent))
                            {
                                Guid.TryParse(domain.Parent, out domainParentGuid);
                            }
                        }

                        var usersFound = _objectDetailsProvider.LookupUsersOrGroupsInBulk(forestName, domainName, domainParentGuid,
                            identities, UserType.User, propertiesToRetrieve, true, 0, 0, adminUserName, adminPassword, loggingId);
                        

                        var usersNotFound = CreateLookupFailedUsers(identities, usersFound);

                        foreach (var user in usersFound)
                        {
                            users.Add(user);
                        }

                        foreach (var user in usersNotFound)
                        {
                            users.Add(user);
                        }
                    });

                    StaticLogHelper.TraceMsg("Num of identitiesWithoutDomains: {0}. Will find these the old way - one at a time.", identitiesWithoutDomainInfo.Count);
                    identitiesWithoutDomains = identitiesWithoutDomainInfo;
                }
                else
                {
                    StaticLogHelper.TraceMsg("FF BulkCcUserApisAreEnabled is DISABLED. Using Old method to get users one at a time.");
                    identitiesWithoutDomains = identities;
                }

                // Each remaining identity is fetched individually; any failure is logged and
                // replaced by a placeholder filled from the identity text.
                foreach (var identity in identitiesWithoutDomains)
                {
                    try
                    {
                        var user = (User)_objectDetailsProvider.Get<User>(identity, (ulong)propertiesToRetrieve, adminUserName, adminPassword, directoryServerHint, null, loggingId);
                        users.Add(user);
                    }
                    catch (Exception ex)
                    {
                        StaticLogHelper.TraceErr("Error while looking for Identity: {0}. Error: {1}", identity, ex);
                        var user = new User { PossibleLookupFailure = true };
                        IdentityInfo.FillIdentityInfo(identity, ref user);
                        users.Add(user);
                    }
                }
            }
            finally
            {
                // The finally runs after all parallel groups have completed, since
                // Parallel.ForEach blocks until they finish.
                var successfulUserLookups = 0;
                var failedUserLookups = 0;
                foreach (var user in users)
                {
                    RecordUserLookup(user, loggingId);
                    if (user != null && !user.PossibleLookupFailure)
                    {
                        successfulUserLookups++;
                    }
                    else
                    {
                        failedUserLookups++;
                    }
                }

                providerLastUsed = DateTime.UtcNow;
                StaticLogHelper.TraceEntryExit("CwsIdentity.GetUsers: Exit (Total Users: {0} Found: {1} Failed: {2})", users.Count, successfulUserLookups, failedUserLookups);
            }

            return users;
        }

        /// <summary>
        /// Pattern search for users or groups of the given type under a container; ToList
        /// materializes the result inside the try.
        /// </summary>
        public IEnumerable<User> GetUsers(string forest, string domain, Guid parentContainerGuid, string namePattern, UserProperties propertiesToRetrieve, UserType type, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            try
            {
                CheckIfInitialized();
                return _objectDetailsProvider.GetUsers(forest, domain, parentContainerGuid, namePattern, type, propertiesToRetrieve, searchOptions.PatternMatchType, searchOptions.Recursive, searchOptions.Skip, searchOptions.Limit, adminUserName, adminPassword, directoryServerHint, loggingId).ToList();
            }
            finally
            {
                providerLastUsed = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Domain-only form of the pattern search: resolves forest and canonical domain name, then
        /// delegates.
        /// </summary>
        public IEnumerable<User> GetUsers(string domain, Guid parentContainerGuid, string namePattern, UserProperties propertiesToRetrieve, UserType type, SearchOptions searchOptions, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null)
        {
            Domain domainObject;
            try
            {
                domainObject = GetDomain(domain, DomainProperties.Name, adminUserName, adminPassword, loggingId);
            }
            catch (Exception e)
            {
                throw new IdentityLookupFailureException("Lookup cannot be performed as the specified domain cannot be located", e);
            }

            return GetUsers(domainObject.Forest, domainObject.Name, parentContainerGuid, namePattern, propertiesToRetrieve, type, searchOptions, adminUserName, adminPassword, directoryServerHint, loggingId);
        }

        /// <summary>
        /// Builds placeholders for requested user identities absent from the bulk result, matching
        /// on SID, SAM name or principal name with case-sensitive equality.
        /// </summary>
        private List<User> CreateLookupFailedUsers(IEnumerable<string> originalIdentities, IEnumerable<User> foundIdentities)
        {
            var result = new List<User>();
            foreach (var identity in originalIdentities)
            {
                if (foundIdentities.FirstOrDefault(itm => (itm.Sid == identity || itm.SamName == identity || itm.PrincipalName == identity)) == null)
                {
                    var user = new User { PossibleLookupFailure = true };
                    IdentityInfo.FillIdentityInfo(identity, ref user);
                    result.Add(user);
                }
            }
            return result;
        }

        /// <summary>
        /// Success test for user counters: null or PossibleLookupFailure counts as failed;
        /// loggingId is unused.
        /// </summary>
        private void RecordUserLookup(User user, string loggingId = null)
        {
            if (user != null && !user.PossibleLookupFailure)
            {
                SuccessfulUserLookups++;
            }
            else
            {
                FailedUserLookups++;
            }
        }

        /// <summary>
        /// Builds a one-result query whose filter attribute depends on the directory type. For
        /// example, under AzureAD a non-empty GUID string gives "oid eq &lt;guid&gt;", an "S-1-"
        /// string gives "sid", and other text gives "anr".
        /// </summary>
        private static RequestQueryOptions GetRequestQueryOptions(string identity, DirectoryContext directoryContext, List<string> attributes = null)
        {
            string filterOption;
            switch (directoryContext.IdentityProvider)
            {
                case IdentityProviderType.AD:
                    filterOption = "anr";
                    break;
                case IdentityProviderType.AzureAD:
                    Guid id;
                    // A string that parses as a GUID cannot begin with "S-1-", so this branch
                    // always resolves to "oid"; Guid.Empty is excluded and falls through to the
                    // anr or sid choice.
                    if (Guid.TryParse(identity, out id) && id != Guid.Empty)
                    {
                        filterOption = IdentityIsSid(identity) ? "sid" : "oid";
                    }
                    else
                    {
                        filterOption = IdentityIsSid(identity) ? "sid" : "anr";
                    }
                    break;
                case IdentityProviderType.AllowList:
                    filterOption = IdentityIsSid(identity) ? "sid" : "oid";
                    break;
                case IdentityProviderType.SharedKey:
                    filterOption = IdentityIsSid(identity) ? "sid" : "oid";
                    break;
                // Okta identities choose "sid" for SID strings, "oid" for text starting "OID:" in
                // any letter case, and "anr" otherwise; the identity, prefix included, is placed
                // into the filter unchanged.
                case IdentityProviderType.Okta:
                    if (IdentityIsSid(identity))
                    {
                        filterOption = "sid";
                        break;
                    }

                    filterOption = identity.StartsWith("OID:", StringComparison.OrdinalIgnoreCase) ? "oid" : "anr";
                    break;
                // Unrecognised identity provider types fall back to ambiguous-name resolution.
                default:
                    filterOption = "anr";
                    break;
            }
            var requestQueryOptions = new RequestQueryOptions
            {
                Filter = filterOption + " eq " + identity,
                Take = 1,
                Attributes = attributes
            };

            return requestQueryOptions;
        }

        /// <summary>
        /// Resolves a tenant's customer ID and service key parameters. When caching is enabled it
        /// checks the tenant ID cache first, then the virtual site ID cache, and only on a miss
        /// asks the settings provider, storing the answer under whichever keys the context carries.
        /// </summary>
        private void GetServiceKeyParametersForTenant(TenantContext tenantContext, out string tenantId, out ServiceKeyParameters serviceKeyParameters)
        {
            if (!_settings.DisableTenantCredentialsCache)
            {
                // A hit by tenant ID returns immediately; the virtual site cache is consulted only
                // if the context has no tenant ID or that lookup missed.
                if (tenantContext.ContainsProperty(TenantProperties.TenantId))
                {
                    Settings.CacheableCWCCredentials cwCredentials = _settings.CredentialsByTenantIdCache.TryGetValue(tenantContext.TenantId);
                    if (cwCredentials != null)
                    {
                        tenantId = cwCredentials.CustomerId;
                        serviceKeyParameters = new ServiceKeyParameters()
                        {
                            ServiceName = cwCredentials.ServiceName,
                            InstanceId = cwCredentials.InstanceId,
                            SigningKey = cwCredentials.ServiceKey
                        };
                        return;
                    }
                }

                if (tenantContext.ContainsProperty(TenantProperties.VirtualSiteId) )
                {
                    Settings.CacheableCWCCredentials cwCredentials = _settings.CredentialsByVirtualSiteIdCache.TryGetValue((Guid)tenantContext.VirtualSiteId);
                    if (cwCredentials != null)
                    {
                        tenantId = cwCredentials.CustomerId;
                        serviceKeyParameters = new ServiceKeyParameters()
                        {
                            ServiceName = cwCredentials.ServiceName,
                            InstanceId = cwCredentials.InstanceId,
                            SigningKey = cwCredentials.ServiceKey
                        };
                        return;
                    }
                }
            }

            // On a cache miss, or when caching is disabled, the settings provider is called
            // directly; its absence here would raise NullReferenceException.
            _settingsProvider.GetServiceKeyParametersForTenant(tenantContext, out string tenant, out string serviceName, out string instanceId, out string serviceKey);
            tenantId = tenant;
            serviceKeyParameters = new ServiceKeyParameters()
            {
                ServiceName = serviceName,
                InstanceId = instanceId,
                SigningKey = serviceKey
            };

            // Storing under both keys lets a later request identified only by virtual site ID
            // reuse credentials first fetched by tenant ID, and these entries are what
            // TenantCredentialsRefresh later renews.
            if (!_settings.DisableTenantCredentialsCache)
            {
                var credentials = new Settings.CacheableCWCCredentials
                {
                    CustomerId = tenantId,
                    ServiceName = serviceName,
                    InstanceId = instanceId,
                    ServiceKey = serviceKey
                };

                if (tenantContext.ContainsProperty(TenantProperties.TenantId))
                {
                    _settings.CredentialsByTenantIdCache.Add(tenantContext.TenantId, credentials);
                }
                if (tenantContext.ContainsProperty(TenantProperties.VirtualSiteId))
                {
                    _settings.CredentialsByVirtualSiteIdCache.Add((Guid)tenantContext.VirtualSiteId, credentials);
                }
            }
        }

        /// <summary>
        /// Treats any identity starting with "S-1-", in any letter case, as a SID string; no
        /// further format check is made, and a null identity throws NullReferenceException.
        /// </summary>
        private static bool IdentityIsSid(string identity)
        {
            return identity.StartsWith("S-1-", StringComparison.OrdinalIgnoreCase);
        }
    }
}
