/*
 * Keeps a set of settings (routing templates, a service key, circuit-breaker and timeout values,
 * ACL store options and a feature-helper delegate) and tracks whether any of them changed.
 * UpdateSettings clears HasChanged, then reads each recognised key from a string-keyed dictionary,
 * parses or casts its value, and assigns it through the matching internal setter. Each setter
 * stores the new value and sets HasChanged only when it differs from the current one, so the
 * method's return value says whether this call changed anything. Keys that are missing, empty or
 * unparseable leave the current value, which starts at the field's initializer. The feature-helper
 * delegate is stored as given and exposed through wrappers that turn failures into null or false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.Security.CCAuth.Logging;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using System.Globalization;
using Obrotro.Fma.Sdk.Utilities.Service;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// CWS Auth settings
    /// </summary>
    internal class CwsAuthSettings
    {
        /// <summary>
        /// Tenant name. (required)
        /// </summary>
        private string _tenantName;

        /// <summary>
        /// CWS ROUTING Template URI. (required)
        /// </summary>
        private string _routingTemplateUri;

        /// <summary>
        /// ServiceKey parameters for the resource owner service. (required)
        /// </summary>
        private ServiceKeyParameters _serviceKeyParams;

        /// <summary>
        /// CCAuth CC Routing Template URI. (required)
        /// </summary>
        private string _ccauthCCRoutingTemplateUri;

        /// <summary>
        /// CCAuth FMA Routing Template URI. (optional)
        /// </summary>
        private string _ccauthFMARoutingTemplateUri = ServiceSettings.Instance.LocalServiceRoutingTemplateUrl;

        /// <summary>
        /// CCAuth logging level. (optional)
        /// </summary>
        private LoggingLevel _ccauthLoggingLevel = LoggingLevel.Error;

        /// <summary>
        /// Virtual Site ID string. (optional)
        /// </summary>
        private string _virtualSiteId;

        /// <summary>
        /// Virtual Site ID GUID. (optional)
        /// </summary>
        private Guid _virtualSiteIdGuid;

        /// <summary>
        /// CCAuth circuit breaker failure threshold.
        /// </summary>
        private int _ccauthCircuitBreakerFailureThreshold = 10;

        /// <summary>
        /// CCAuth circuit breaker success threshold.
        /// </summary>
        private int _ccauthCircuitBreakerSuccessThreshold = 2;

        /// <summary>
        /// CCAuth circuit breaker reset timeout.
        /// </summary>
        private int _ccauthCircuitBreakerResetTimeout = 30;

        /// <summary>
        /// CCAuth circuit breaker enable.
        /// </summary>
        private bool _ccauthEnableCircuitBreaker = true;

        /// <summary>
        /// CCAuth async cache refresh enable.
        /// </summary>
        private bool _ccauthEnableAsyncCacheRefresh = true;

        /// <summary>
        /// CCAuth request timeout in MS.
        /// </summary>
        private int _ccauthRequestTimeoutMs = 30000; //30 seconds

        /// <summary>
        /// Function to get feature helper.
        /// </summary>
        private Func<Guid?, IFmaLog, IFeatureHelper> _getFeatureHelper = null;

        /// <summary>
        /// Data Store Service Url 
        /// </summary>
        private string _dataStoreServiceUri;
        /// <summary>
        /// Tenant name. (required)
        /// </summary>
        public string TenantName
        {
            get
            {
                return _tenantName;
            }
            internal set
            {
                // Compared case-insensitively, so a value that differs only in case, such as
                // "alpha" after "Alpha", neither replaces the stored name nor sets HasChanged. On
                // the first assignment the field is null, Equals returns false and the value is
                // stored. UpdateSettings only passes non-empty strings here.
                if (!value.Equals(_tenantName, StringComparison.OrdinalIgnoreCase))
                {
                    _tenantName = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CWS ROUTING Template URI. (required)
        /// </summary>
        public string RoutingTemplateUri
        {
            get
            {
                return _routingTemplateUri;
            }
            internal set
            {
                // Same case-insensitive rule as TenantName; UpdateSettings passes the template
                // already cut before any "/[customer]" segment, so the stored value is that
                // prefix.
                if (!value.Equals(_routingTemplateUri, StringComparison.OrdinalIgnoreCase))
                {
                    _routingTemplateUri = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// ServiceKey parameters for the resource owner service. (required)
        /// </summary>
        public ServiceKeyParameters ServiceKeyParams
        {
            get
            {
                return _serviceKeyParams;
            }
            internal set
            {
                //compare service key parameters.
                if
                (
                    !_serviceKeyParams.InstanceId.HasValue
                    ||
                    !_serviceKeyParams.ServiceName.HasValue
                    ||
                    !_serviceKeyParams.SigningKey.HasValue
                    ||
                    value.InstanceId.Value != _serviceKeyParams.InstanceId.Value
                    ||
                    value.ServiceName.Value != _serviceKeyParams.ServiceName.Value
                    ||
                    value.SigningKey.Value != _serviceKeyParams.SigningKey.Value
                )
                {
                    // Reached when any of the three current members has no value, which holds
                    // before the first assignment, or when InstanceId, ServiceName or SigningKey
                    // differs from the new value. The || chain stops at the first true test, so
                    // the new value's members are read only once all three current ones have
                    // values.
                    _serviceKeyParams = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth CC Routing Template URI. (required)
        /// </summary>
        public string CCAuthCCRoutingTemplateUri
        {
            get
            {
                return _ccauthCCRoutingTemplateUri;
            }
            internal set
            {
                // A change of case alone is not stored and does not count as a change.
                if (!value.Equals(_ccauthCCRoutingTemplateUri, StringComparison.OrdinalIgnoreCase))
                {
                    _ccauthCCRoutingTemplateUri = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth FMA Routing Template URI. (optional)
        /// </summary>
        public string CCAuthFMARoutingTemplateUri
        {
            get
            {
                return _ccauthFMARoutingTemplateUri;
            }
            internal set
            {
                // The field starts from ServiceSettings.Instance.LocalServiceRoutingTemplateUrl
                // when the object is built, so the first value from settings sets HasChanged only
                // if it differs from that default, ignoring case.
                if (!value.Equals(_ccauthFMARoutingTemplateUri, StringComparison.OrdinalIgnoreCase))
                {
                    _ccauthFMARoutingTemplateUri = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth logging level. (optional)
        /// </summary>
        public LoggingLevel CCAuthLoggingLevel
        {
            get
            {
                return _ccauthLoggingLevel;
            }
            internal set
            {
                // UpdateSettings only reaches this with a value that Enum.TryParse accepted; the
                // default is Error.
                if (value != _ccauthLoggingLevel)
                {
                    _ccauthLoggingLevel = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth circuit breaker failure threshold.
        /// </summary>
        public int CCAuthCircuitBreakerFailureThreshold
        {
            get
            {
                return _ccauthCircuitBreakerFailureThreshold;
            }
            internal set
            {
                // No range check is made: any parsed int, including zero or a negative number, is
                // stored and marks a change. The default is 10.
                if (value != _ccauthCircuitBreakerFailureThreshold)
                {
                    _ccauthCircuitBreakerFailureThreshold = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth circuit breaker success threshold.
        /// </summary>
        public int CCAuthCircuitBreakerSuccessThreshold
        {
            get
            {
                return _ccauthCircuitBreakerSuccessThreshold;
            }
            internal set
            {
                // Default is 2; as with the failure threshold, any int is accepted as given.
                if (value != _ccauthCircuitBreakerSuccessThreshold)
                {
                    _ccauthCircuitBreakerSuccessThreshold = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth circuit breaker reset timeout.
        /// </summary>
        public int CCAuthCircuitBreakerResetTimeout
        {
            get
            {
                return _ccauthCircuitBreakerResetTimeout;
            }
            internal set
            {
                // Default is 30; stored as given with no range check.
                if (value != _ccauthCircuitBreakerResetTimeout)
                {
                    _ccauthCircuitBreakerResetTimeout = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth circuit breaker enable.
        /// </summary>
        public bool CCAuthEnableCircuitBreaker
        {
            get
            {
                return _ccauthEnableCircuitBreaker;
            }
            internal set
            {
                // Plain bool compare; the default is true.
                if (value != _ccauthEnableCircuitBreaker)
                {
                    _ccauthEnableCircuitBreaker = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth async cache refresh enable.
        /// </summary>
        public bool CCAuthEnableAsyncCacheRefresh
        {
            get
            {
                return _ccauthEnableAsyncCacheRefresh;
            }
            internal set
            {
                // The default is true, so on first use HasChanged is set here only when the
                // setting parses to false.
                if (value != _ccauthEnableAsyncCacheRefresh)
                {
                    _ccauthEnableAsyncCacheRefresh = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Virtaul Site id to filter service principals. (optional)
        /// </summary>
        public string VirtualSiteId
        {
            get
            {
                return _virtualSiteId;
            }
            internal set
            {
                // A null value, or a value that is not a GUID, is ignored and the current values
                // stay. The first assignment still works because the current field may be null.
                if (value != null && !value.Equals(_virtualSiteId, StringComparison.OrdinalIgnoreCase) && Guid.TryParse(value, out Guid parsedGuid))
                {
                    _virtualSiteId = value;
                    // The string and GUID fields are replaced together.
                    _virtualSiteIdGuid = parsedGuid;
                    // _virtualSiteIdGuid is what IsFeatureEnabled passes to the feature helper, so
                    // it changes only here, when a parseable GUID string arrives.
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// CCAuth request timeout in MS.
        /// </summary>
        public int CCAuthRequestTimeoutMs
        {
            get
            {
                return _ccauthRequestTimeoutMs;
            }
            internal set
            {
                // Milliseconds; the default is 30000, or 30 s. Any int parsed from settings is
                // accepted.
                if (value != _ccauthRequestTimeoutMs)
                {
                    _ccauthRequestTimeoutMs = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Function to check if feature is enabled.
        /// </summary>
        public Func<SiteFeature, bool> IsFeatureEnabled
        {
            get
            {
                // A new lambda is built on each get. It reads _virtualSiteIdGuid when invoked, not
                // when fetched, so a later VirtualSiteId change affects a delegate obtained
                // earlier.
                return (feature) =>
                {
                    try
                    {
                        // Goes through the GetFeatureHelper wrapper with a null log; that wrapper
                        // already returns null on any exception, including when no delegate was
                        // ever set.
                        var helper = GetFeatureHelper(_virtualSiteIdGuid, null);
                        // A null helper yields false, and so does any exception from IsEnabled
                        // caught below, so callers see a disabled feature rather than an error.
                        return helper != null ? helper.IsEnabled(feature) : false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                };
            }
        }

        /// <summary>
        /// Function to get feature helper.
        /// </summary>
        public Func<Guid?, IFmaLog, IFeatureHelper> GetFeatureHelper
        {
            get
            {
                // Returns a wrapper rather than the stored delegate. Each call invokes the current
                // _getFeatureHelper, so a later replacement is seen by wrappers handed out before
                // it.
                return (virtualSiteId, log) =>
                {
                    try
                    {
                        // If _getFeatureHelper was never set, invoking the null delegate throws
                        // NullReferenceException, which the catch turns into null like any other
                        // failure.
                        return _getFeatureHelper(virtualSiteId, log);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                };
            }

            internal set
            {
                // Uses delegate equality: the same method on the same target counts as unchanged.
                // A null from settings replaces a stored delegate and sets HasChanged.
                if (value != _getFeatureHelper)
                {
                    _getFeatureHelper = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Data Store Service Url 
        /// </summary>
        public string DataStoreServiceUri
        {
            get
            {
                return _dataStoreServiceUri;
            }
            internal set
            {
                // Case-insensitive, like the other string settings. UpdateSettings skips null or
                // empty values, so this URI cannot be cleared through it.
                if (!value.Equals(_dataStoreServiceUri, StringComparison.OrdinalIgnoreCase))
                {
                    _dataStoreServiceUri = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// ACL Store Service Category
        /// </summary>
        public string AclCategory
        {
            get
            {
                return _aclCategory;
            }
            internal set
            {
                // Starts at the field initializer; a value that differs only in case leaves both
                // it and HasChanged untouched.
                if (!value.Equals(_aclCategory, StringComparison.OrdinalIgnoreCase))
                {
                    _aclCategory = value;
                    HasChanged = true;
                }
            }
        }


        /// <summary>
        /// ACL Store Alternate Category
        /// </summary>
        public string AclAlternateCategory
        {
            get
            {
                return _aclAlternateCategory;
            }
            internal set
            {
                // Starts as String.Empty. Because UpdateSettings skips empty strings, once this is
                // set it cannot be returned to empty through UpdateSettings.
                if (!value.Equals(_aclAlternateCategory, StringComparison.OrdinalIgnoreCase))
                {
                    _aclAlternateCategory = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// ACL Store request timeout in seconds.
        /// </summary>
        public int AclRequestTimeoutSecs
        {
            get
            {
                return _aclRequestTimeoutSecs;
            }
            internal set
            {
                // Seconds, default 10; any parsed int is stored, with no range check.
                if (value != _aclRequestTimeoutSecs)
                {
                    _aclRequestTimeoutSecs = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// ACL Store Client Log Level
        /// </summary>
        public string AclClientLoggingLevel
        {
            get
            {
                return _aclClientLoggingLevel;
            }
            internal set
            {
                // Kept as a string and not parsed into an enum here, so any non-empty text from
                // settings is stored; the default is "Error".
                if (!value.Equals(_aclClientLoggingLevel, StringComparison.OrdinalIgnoreCase))
                {
                    _aclClientLoggingLevel = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// ACL Store Store
        /// </summary>
        public string AclStore
        {
            get
            {
                return _aclStore;
            }
            internal set
            {
                // Same case-insensitive change rule; the default comes from the field initializer.
                if (!value.Equals(_aclStore, StringComparison.OrdinalIgnoreCase))
                {
                    _aclStore = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// ACL Store Category
        /// </summary>
        private string _aclCategory = "xdddc";

        /// <summary>
        /// ACL Store Alternate Category
        /// </summary>
        private string _aclAlternateCategory = String.Empty;

        /// <summary>
        /// ACL Store request timeout in seconds.
        /// </summary>
        private int _aclRequestTimeoutSecs = 10;

        /// <summary>
        /// ACL Store Client Log Level
        /// </summary>
        private string _aclClientLoggingLevel = "Error";

        /// <summary>
        /// ACL Store Store
        /// </summary>
        private string _aclStore = "default2";

        /// <summary>
        /// Flag to track if the configuration has changed. This is cleaned up every time UpdateSettings is called.
        /// </summary>
        public bool HasChanged { private set; get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CwsAuthSettings()
        {
        }

        /// <summary>
        /// ToString 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            // VirtualSiteId and GetFeatureHelper are written only as true or false for whether
            // they are set, and ServiceKeyParams is not written at all. The invariant culture
            // makes numbers and bools print the same on any machine.
            strBuilder.AppendFormat(CultureInfo.InvariantCulture, "CwsAuthSettings[TenantName: {0}, RoutingTemplateUri: {1}, CCAuthCCRoutingTemplateUri: {2}, CCAuthFMARoutingTemplateUri: {3}, CCAuthLoggingLevel: {4}, CCAuthCBFailureThreshold: {5}, CCAuthCBSuccessThreshold : {6}, CCAuthCBResetTimeout : {7}, CCAuthEnableCircuitBreaker : {8}, CCAuthEnableAsyncCacheRefresh : {9}, CCAuthRequestTimeoutMs : {10}, VirtualSiteId: {11}, DataStoreServiceUri: {12}, AclCategory: {13}, AclAlternateCategory: {14}, AclRequestTimeoutSecs: {15}, AclClientLoggingLevel: {16}, AclStore: {17} GetFeatureHelper: {18}]", _tenantName, _routingTemplateUri, _ccauthCCRoutingTemplateUri, _ccauthFMARoutingTemplateUri, _ccauthLoggingLevel, _ccauthCircuitBreakerFailureThreshold, _ccauthCircuitBreakerSuccessThreshold, _ccauthCircuitBreakerResetTimeout, _ccauthEnableCircuitBreaker, _ccauthEnableAsyncCacheRefresh, _ccauthRequestTimeoutMs, _virtualSiteId != null, _dataStoreServiceUri, _aclCategory, _aclAlternateCategory, _aclRequestTimeoutSecs, _aclClientLoggingLevel, _aclStore, _getFeatureHelper != null);
            return strBuilder.ToString();
        }

        /// <summary>
        /// Update Settings. You should call this method to cause processing of the settings.
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <returns>True if settings have changed compared to what the current values are.</returns>
        public bool UpdateSettings(IDictionary<string, object> settings)
        {
            // reset that config change
            HasChanged = false;
            // A null dictionary changes nothing, and the false set above is returned. Each value
            // read below is cast to its expected type, mostly string; a value of another type
            // makes the cast throw InvalidCastException, and assignments made before it stay
            // applied.
            if (settings != null)
            {
                // VirtualSiteId is applied first.
                if (settings.ContainsKey("VirtualSiteId"))
                {
                    // A null, empty or non-GUID value is ignored by the setter.
                    VirtualSiteId = (string)settings["VirtualSiteId"];
                }

                if (settings.ContainsKey("GetFeatureHelper"))
                {
                    // Cast to the exact delegate type; a null entry is allowed and goes on to the
                    // setter.
                    var v = (Func<Guid?, IFmaLog, IFeatureHelper>)settings["GetFeatureHelper"];
                    GetFeatureHelper = v;
                }


                // A missing, null or empty tenant leaves the current name; String.IsNullOrEmpty
                // covers a null entry after the cast.
                if (settings.ContainsKey("Tenant") && !String.IsNullOrEmpty((string)settings["Tenant"]))
                {
                    TenantName = (string)settings["Tenant"];
                }

                if (settings.ContainsKey("RoutingTemplateUri") && !String.IsNullOrEmpty((string)settings["RoutingTemplateUri"]))
                {
                    string knownTemplate = (string)settings["RoutingTemplateUri"];
                    int customerTokenStartIndex = knownTemplate.IndexOf("/[customer]", StringComparison.OrdinalIgnoreCase);

                    // An index of -1 (token absent), 0 or 1 leaves the template whole, so the
                    // token is cut only when at least two characters come before it.
                    if (customerTokenStartIndex > 1)
                    {
                        knownTemplate = knownTemplate.Substring(0, customerTokenStartIndex);
                    }

                    RoutingTemplateUri = knownTemplate;
                }

                if (settings.ContainsKey("ServiceKeyParameters"))
                {
                    // No empty check here: the entry is cast and handed to the setter, whose
                    // member comparison decides HasChanged.
                    ServiceKeyParams = (ServiceKeyParameters)settings["ServiceKeyParameters"];
                }

                if (settings.ContainsKey("CCAuthCCRoutingTemplateUri") && !String.IsNullOrEmpty((string)settings["CCAuthCCRoutingTemplateUri"]))
                {
                    CCAuthCCRoutingTemplateUri = (string)settings["CCAuthCCRoutingTemplateUri"];
                }

                if (settings.ContainsKey("CCAuthFMARoutingTemplateUri") && !String.IsNullOrEmpty((string)settings["CCAuthFMARoutingTemplateUri"]))
                {
                    CCAuthFMARoutingTemplateUri = (string)settings["CCAuthFMARoutingTemplateUri"];
                }

                // This Enum.TryParse overload is case-sensitive and also accepts numeric strings;
                // a null or unmatched name leaves the level unchanged.
                if (settings.ContainsKey("CCAuthLoggingLevel") && Enum.TryParse<LoggingLevel>((string)settings["CCAuthLoggingLevel"], out LoggingLevel logginglevel))
                {
                    CCAuthLoggingLevel = logginglevel;
                }

                // Int32.TryParse uses the current culture and fails on null, empty or out-of-range
                // text, which leaves the threshold unchanged.
                if (settings.ContainsKey("CCAuthCircuitBreakerFailureThreshold") && Int32.TryParse((string)settings["CCAuthCircuitBreakerFailureThreshold"], out int value))
                {
                    CCAuthCircuitBreakerFailureThreshold = value;
                }

                if (settings.ContainsKey("CCAuthCircuitBreakerSuccessThreshold") && Int32.TryParse((string)settings["CCAuthCircuitBreakerSuccessThreshold"], out int successthreshold))
                {
                    CCAuthCircuitBreakerSuccessThreshold = successthreshold;
                }

                if (settings.ContainsKey("CCAuthCircuitBreakerResetTimeout") && Int32.TryParse((string)settings["CCAuthCircuitBreakerResetTimeout"], out int resettimeout))
                {
                    CCAuthCircuitBreakerResetTimeout = resettimeout;
                }

                // Boolean.TryParse accepts "true" or "false" in any case, with surrounding white
                // space; anything else, such as "1", is ignored.
                if (settings.ContainsKey("CCAuthEnableCircuitBreaker") && Boolean.TryParse((string)settings["CCAuthEnableCircuitBreaker"], out bool enableCircuitBreaker))
                {
                    CCAuthEnableCircuitBreaker = enableCircuitBreaker;
                }

                if (settings.ContainsKey("CCAuthEnableAsyncCacheRefresh") && Boolean.TryParse((string)settings["CCAuthEnableAsyncCacheRefresh"], out bool enableAsyncCacheRefresh))
                {
                    CCAuthEnableAsyncCacheRefresh = enableAsyncCacheRefresh;
                }

                // Expected in milliseconds, so "5000" sets a five-second timeout.
                if (settings.ContainsKey("CCAuthRequestTimeoutMs") && Int32.TryParse((string)settings["CCAuthRequestTimeoutMs"], out int requestTimeout))
                {
                    CCAuthRequestTimeoutMs = requestTimeout;
                }

                if (settings.ContainsKey("DataStoreServiceUri") && !String.IsNullOrEmpty((string)settings["DataStoreServiceUri"]))
                {
                    DataStoreServiceUri = (string)settings["DataStoreServiceUri"];
                }

                if (settings.ContainsKey("AclCategory") && !String.IsNullOrEmpty((string)settings["AclCategory"]))
                {
                    AclCategory = (string)settings["AclCategory"];
                }

                if (settings.ContainsKey("AclAlternateCategory") && !String.IsNullOrEmpty((string)settings["AclAlternateCategory"]))
                {
                    AclAlternateCategory = (string)settings["AclAlternateCategory"];
                }

                // Parsed as seconds; text such as "abc" fails TryParse, and the prior value or the
                // 10-second default stays.
                if (settings.ContainsKey("AclRequestTimeoutSecs") && int.TryParse((string)settings["AclRequestTimeoutSecs"], out int timeoutValue))
                {
                    AclRequestTimeoutSecs = timeoutValue;
                }

                if (settings.ContainsKey("AclClientLoggingLevel") && !String.IsNullOrEmpty((string)settings["AclClientLoggingLevel"]))
                {
                    AclClientLoggingLevel = (string)settings["AclClientLoggingLevel"];
                }

                if (settings.ContainsKey("AclStore") && !String.IsNullOrEmpty((string)settings["AclStore"]))
                {
                    AclStore = (string)settings["AclStore"];
                }
            }
            // True only if a setter saw a different value during this call, because HasChanged was
            // cleared at the start; a repeat call with identical settings returns false.
            return HasChanged;
        }
    }
}
