/*
 * Holds the live configuration for reaching the CloudServices identity-related endpoints, along
 * with the caches used for domain, forest and tenant credential data. Most property setters
 * compare the incoming value with the stored one and, only when they differ, store it and set
 * HasChanged, so callers can tell whether an update actually altered anything. The copy
 * constructor writes fields directly, so a copy starts with HasChanged false and shares the same
 * cache, dictionary and delegate instances as its source. Feature checks go through
 * IsFeatureEnabled, which resolves a feature helper for the stored virtual site Guid and turns any
 * failure into false. The nested CacheableCWCCredentials keeps credential secrets as read-only
 * SecureStrings and turns them back into plain strings on each read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// A live configuration for how Cws customer credentials are found in the CloudServices backend.
    /// That information tells CWS who is the service customer, or owner of service instance.  This is needed to
    /// reach CloudServices Identity, Trust, and Transaction microservices using the credentials in its owner's account.
    /// </summary>
    internal class Settings
    {
        // CloudServices urls
        private string _domainName;
        /// <summary>
        /// Endpoint strings; their setters compare case-insensitively, so a new value that differs
        /// only in letter case is not counted as a change.
        /// </summary>
        private string _identityUri;
        private string _ticketingUri;
        private string _directoryUri;
        private string _cwsUri;

        // Caching options
        private bool _disableDomainCache;
        private bool _disableTenantCredentialsCache;


        // Polling interval for backend changes to Domains in minutes
        private int _domainInfoRefreshIntervalInMins;

        /// <summary>
        /// Refresh interval for tenant credentials, in minutes like the domain interval above; no
        /// range is enforced when it is set.
        /// </summary>
        private int _tenantCredentialsRefreshIntervalInMins;

        // Api client settings
        private int _cwcApiTimeoutInMilliSeconds;

        // Identity Service Options
        private int _identityPingCount;
        private int _identityPingIntervalInMins;

        /// <summary>
        /// Replaced without comparison whenever any of its three current parts lacks a value; see
        /// the ServiceKeyParams setter.
        /// </summary>
        private ServiceKeyParameters _serviceKeyParams;
        private string _virtualSiteId;
        /// <summary>
        /// Parsed form of _virtualSiteId. It stays Guid.Empty until a string that parses as a GUID
        /// is set, and it is the value IsFeatureEnabled passes to the feature helper.
        /// </summary>
        private Guid _virtualSiteIdGuid;
        private string _customerId;


        private bool _useExternalCache;
        private string _externalCacheConnectionString;

        private string _ddcUri;

        // Caches
        private ICacheEx<string, Dictionary<string, ApiGetForestResult>> _forestCache;
        private ICacheEx<string, Dictionary<string, ApiGetDomainsResult>> _domainCache;
        /// <summary>
        /// Credential caches keyed by tenant id string and by virtual site Guid. They are held by
        /// reference, so copies of Settings share the same instances.
        /// </summary>
        private LocalCache<string, CacheableCWCCredentials> _credentialsByTenantIdCache;
        private LocalCache<Guid, CacheableCWCCredentials> _credentialsByVirtualSiteIdCache;

        /// <summary>
        /// Rendered by ToString as comma-separated key=value pairs, and compared with IsEqual in
        /// its setter rather than by reference.
        /// </summary>
        private Dictionary<string, string> _publicServiceUris;

        private string _domainLocalGroupsDomain;
        private bool _encodeUriPath;
        private bool _cacheAllForestDomains;

        /// <summary>
        /// The raw delegate as assigned. The public GetFeatureHelper getter never hands it out
        /// directly; it returns a wrapper that catches its exceptions.
        /// </summary>
        private Func<Guid?, IFmaLog, IFeatureHelper> _getFeatureHelper;

        //generic
        public bool UseExternalCache
        {
            get => _useExternalCache;
            internal set
            {
                // Most setters below follow this pattern: store the value and flag HasChanged only
                // when it differs from the current one, so assigning an equal value leaves
                // HasChanged untouched.
                if (value != _useExternalCache)
                {
                    _useExternalCache = value;
                    HasChanged = true;
                }
            }
        }

        public string ExternalCacheConnectionString
        {
            get => _externalCacheConnectionString;
            internal set
            {
                if (value != _externalCacheConnectionString)
                {
                    _externalCacheConnectionString = value;
                    HasChanged = true;
                }
            }
        }

        public ICacheEx<string, Dictionary<string, ApiGetForestResult>> ForestCache
        {
            get => _forestCache;
            internal set
            {
                // Caches are compared by reference, so assigning a different instance that holds
                // the same entries still counts as a change.
                if (value != _forestCache)
                {
                    _forestCache = value;
                    HasChanged = true;
                }
            }
        }

        public ICacheEx<string, Dictionary<string, ApiGetDomainsResult>> DomainCache
        {
            get => _domainCache;
            internal set
            {
                if (value != _domainCache)
                {
                    _domainCache = value;
                    HasChanged = true;
                }
            }
        }

        public LocalCache<string, CacheableCWCCredentials> CredentialsByTenantIdCache
        {
            get => _credentialsByTenantIdCache;
            internal set
            {
                if (value != _credentialsByTenantIdCache)
                {
                    _credentialsByTenantIdCache = value;
                    HasChanged = true;
                }
            }
        }

        public LocalCache<Guid, CacheableCWCCredentials> CredentialsByVirtualSiteIdCache
        {
            get => _credentialsByVirtualSiteIdCache;
            internal set
            {
                if (value != _credentialsByVirtualSiteIdCache)
                {
                    _credentialsByVirtualSiteIdCache = value;
                    HasChanged = true;
                }
            }
        }

        public string VirtualSiteId
        {
            get => _virtualSiteId;
            internal set
            {
                // A null value, or a value that is not a GUID, is ignored and the current values
                // stay.
                if (value != null && !value.Equals(_virtualSiteId, StringComparison.OrdinalIgnoreCase) && Guid.TryParse(value, out Guid parsedGuid))
                {
                    _virtualSiteId = value;
                    // The string and its parsed Guid are kept together so feature lookups can use
                    // the Guid without parsing it again.
                    _virtualSiteIdGuid = parsedGuid;
                    HasChanged = true;
                }
            }
        }

        public string CustomerId
        {
            get => _customerId;
            internal set
            {
                // Equals is called on the incoming value, so a null CustomerId throws
                // NullReferenceException. The first assignment always succeeds, because Equals
                // against the null field returns false. Setting "ABC" after "abc" leaves both the
                // stored value and HasChanged as they were.
                if (!value.Equals(_customerId, StringComparison.OrdinalIgnoreCase))
                {
                    _customerId = value;
                    HasChanged = true;
                }
            }
        }

        public ServiceKeyParameters ServiceKeyParams
        {
            get => _serviceKeyParams;
            internal set
            {
                // If the current InstanceId, ServiceName or SigningKey has no value, the new
                // parameters are taken without comparison. Only when all three current parts have
                // values are they compared one by one, and any difference triggers replacement.
                if (!_serviceKeyParams.InstanceId.HasValue || !_serviceKeyParams.ServiceName.HasValue || !_serviceKeyParams.SigningKey.HasValue ||
                    value.InstanceId.Value != _serviceKeyParams.InstanceId.Value || value.ServiceName.Value != _serviceKeyParams.ServiceName.Value ||
                    value.SigningKey.Value != _serviceKeyParams.SigningKey.Value)
                {
                    _serviceKeyParams = value;
                    HasChanged = true;
                }
            }
        }

        public string DomainName
        {
            get => _domainName;
            internal set
            {
                // Same null and case rules as CustomerId: Equals is called on the incoming value,
                // and the comparison ignores case.
                if (!value.Equals(_domainName, StringComparison.OrdinalIgnoreCase))
                {
                    _domainName = value;
                    HasChanged = true;
                }
            }
        }

        public string IdentityUri
        {
            get => _identityUri;
            internal set
            {
                if (!value.Equals(_identityUri, StringComparison.OrdinalIgnoreCase))
                {
                    _identityUri = value;
                    HasChanged = true;
                }
            }
        }

        public string TicketingUri
        {
            get => _ticketingUri;
            internal set
            {
                if (!value.Equals(_ticketingUri, StringComparison.OrdinalIgnoreCase))
                {
                    _ticketingUri = value;
                    HasChanged = true;
                }
            }
        }

        public string DirectoryUri
        {
            get => _directoryUri;
            internal set
            {
                if (!value.Equals(_directoryUri, StringComparison.OrdinalIgnoreCase))
                {
                    _directoryUri = value;
                    HasChanged = true;
                }
            }
        }

        public string CwsUri
        {
            get => _cwsUri;
            internal set
            {
                if (!value.Equals(_cwsUri, StringComparison.OrdinalIgnoreCase))
                {
                    _cwsUri = value;
                    HasChanged = true;
                }
            }
        }

        public bool DisableDomainCache
        {
            get => _disableDomainCache;
            internal set
            {
                if (value != _disableDomainCache)
                {
                    _disableDomainCache = value;
                    HasChanged = true;
                }
            }
        }

        public bool DisableTenantCredentialsCache
        {
            get => _disableTenantCredentialsCache;
            internal set
            {
                if (value != _disableTenantCredentialsCache)
                {
                    _disableTenantCredentialsCache = value;
                    HasChanged = true;
                }
            }
        }

        public int CwcApiTimeoutInMilliSeconds
        {
            get => _cwcApiTimeoutInMilliSeconds;
            internal set
            {
                // No bounds check is made, so zero or negative timeouts are stored as given.
                if (value != _cwcApiTimeoutInMilliSeconds)
                {
                    _cwcApiTimeoutInMilliSeconds = value;
                    HasChanged = true;
                }
            }
        }

        public int DomainInfoRefreshIntervalInMins
        {
            get => _domainInfoRefreshIntervalInMins;
            internal set
            {
                if (value != _domainInfoRefreshIntervalInMins)
                {
                    _domainInfoRefreshIntervalInMins = value;
                    HasChanged = true;
                }
            }
        }

        public int TenantCredentialsRefreshIntervalInMins
        {
            get => _tenantCredentialsRefreshIntervalInMins;
            internal set
            {
                if (value != _tenantCredentialsRefreshIntervalInMins)
                {
                    _tenantCredentialsRefreshIntervalInMins = value;
                    HasChanged = true;
                }
            }
        }

        public int IdentityPingCount
        {
            get => _identityPingCount;
            internal set
            {
                if (value != _identityPingCount)
                {
                    _identityPingCount = value;
                    HasChanged = true;
                }
            }
        }

        public int IdentityPingIntervalInMins
        {
            get => _identityPingIntervalInMins;
            internal set
            {
                if (value != _identityPingIntervalInMins)
                {
                    _identityPingIntervalInMins = value;
                    HasChanged = true;
                }
            }
        }

        public string DDCUri
        {
            get => _ddcUri;
            internal set
            {
                if (!value.Equals(_ddcUri, StringComparison.OrdinalIgnoreCase))
                {
                    _ddcUri = value;
                    HasChanged = true;
                }
            }
        }

        public Dictionary<string, string> PublicServiceUris
        {
            get => _publicServiceUris;
            internal set
            {
                // IsEqual decides whether the incoming and current dictionaries match. The
                // incoming reference itself is stored, so later edits made to that dictionary show
                // through without setting HasChanged.
                if (!value.IsEqual(PublicServiceUris))
                {
                    _publicServiceUris = value;
                    HasChanged = true;
                }
            }
        }

        public string DomainLocalGroupsDomain
        {
            get => _domainLocalGroupsDomain;
            internal set
            {
                // Unlike the endpoint setters, this uses ordinal, case-sensitive string
                // inequality, which also accepts null without throwing.
                if (value != _domainLocalGroupsDomain)
                {
                    _domainLocalGroupsDomain = value;
                    HasChanged = true;
                }
            }
        }

        public bool EncodeUriPath
        {
            get => _encodeUriPath;
            internal set
            {
                if (value != _encodeUriPath)
                {
                    _encodeUriPath = value;
                    HasChanged = true;
                }
            }
        }

        public bool CacheAllForestDomains
        {
            get => _cacheAllForestDomains;
            internal set
            {
                if (value != _cacheAllForestDomains)
                {
                    _cacheAllForestDomains = value;
                    HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Delegate method to check if a feature is enabled
        /// </summary>
        public Func<SiteFeature, bool> IsFeatureEnabled => feature =>
        {
            // Each read of this property builds a new lambda over this instance. The lambda reads
            // _virtualSiteIdGuid when it is invoked, so it follows later VirtualSiteId changes.
            try
            {
                // The Guid converts to a non-null Guid?, so before any VirtualSiteId is set, the
                // helper is requested for Guid.Empty rather than for null.
                var featureHelper = GetFeatureHelper(_virtualSiteIdGuid, StaticLogHelper<StaticFmaLogBuilder>.Logger);
                // A null helper, whether from a failed lookup or a factory that returns none,
                // makes the feature count as disabled.
                var result = featureHelper != null && featureHelper.IsEnabled(feature);

                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CwsSettings.IsFeatureEnabled() For: {0} Result: {1}", feature.ToString(), result);

                return result;
            }
            catch (Exception ex)
            {
                // An exception from the helper lookup or from IsEnabled is logged, and the feature
                // is then reported as disabled.
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsSettings.IsFeatureEnabled() For: {0} ERROR: {1}", feature.ToString(), ex);
                return false;
            }
        };

        /// <summary>
        /// Gets or sets the method to get the feature helper
        /// </summary>
        public Func<Guid?, IFmaLog, IFeatureHelper> GetFeatureHelper
        {
            // The getter returns a new wrapper each time. If no factory was assigned, invoking the
            // null _getFeatureHelper throws NullReferenceException, which the catch turns into a
            // null result.
            get => (virtualSiteId, log) =>
            {
                try
                {
                    return _getFeatureHelper(virtualSiteId, log);
                }
                catch (Exception ex)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsSettings.GetFeatureHelper() For: {0} ERROR: {1}", virtualSiteId, ex);
                    return null;
                }
            };

            internal set
            {
                // Delegate inequality compares target and method, so assigning the same method
                // group again counts as equal and leaves HasChanged alone.
                if (value != _getFeatureHelper)
                {
                    _getFeatureHelper = value;
                    HasChanged = true;
                }
            }
        }
        
        /// <summary>
        /// The setter is private and no member here sets it back to false. A new instance,
        /// including one made by the copy constructor, starts at false.
        /// </summary>
        public bool HasChanged { get; private set; } = false;

        public Settings()
        {
        }

        public Settings(Settings s)
        {
            // A null source yields the same defaults as the parameterless constructor.
            if (s != null)
            {
                // Fields are written directly, bypassing the setters, so nothing is compared or
                // parsed and HasChanged stays false on the copy.
                _identityUri = s.IdentityUri;
                _ticketingUri = s.TicketingUri;
                _directoryUri = s.DirectoryUri;
                _cwsUri = s.CwsUri;

                _disableDomainCache = s.DisableDomainCache;
                _disableTenantCredentialsCache = s.DisableTenantCredentialsCache;
                _domainInfoRefreshIntervalInMins = s.DomainInfoRefreshIntervalInMins;
                _tenantCredentialsRefreshIntervalInMins = s.TenantCredentialsRefreshIntervalInMins;
                _domainName = s.DomainName;

                _cwcApiTimeoutInMilliSeconds = s.CwcApiTimeoutInMilliSeconds;
                _identityPingCount = s.IdentityPingCount;
                _identityPingIntervalInMins = s.IdentityPingIntervalInMins;

                _serviceKeyParams = s.ServiceKeyParams;
                _virtualSiteId = s.VirtualSiteId;
                // Copied from the private field so that the string and its Guid stay paired
                // without being parsed again.
                _virtualSiteIdGuid = s._virtualSiteIdGuid;
                _customerId = s.CustomerId;

                _useExternalCache = s.UseExternalCache;
                _externalCacheConnectionString = s.ExternalCacheConnectionString;
                // Caches are shared by reference with the source, not duplicated; the same applies
                // to the PublicServiceUris dictionary below.
                _forestCache = s.ForestCache;
                _domainCache = s.DomainCache;
                _credentialsByTenantIdCache = s.CredentialsByTenantIdCache;
                _credentialsByVirtualSiteIdCache = s.CredentialsByVirtualSiteIdCache;

                _ddcUri = s.DDCUri;

                _publicServiceUris = s.PublicServiceUris;

                _domainLocalGroupsDomain = s.DomainLocalGroupsDomain;
                _encodeUriPath = s.EncodeUriPath;
                _cacheAllForestDomains = s.CacheAllForestDomains;
                // The raw field is copied rather than the GetFeatureHelper property. That getter
                // would return a wrapper around the source's delegate, and the copy's delegate
                // would then differ from the source's in later equality checks.
                _getFeatureHelper = s._getFeatureHelper;
            }
        }

        public override string ToString()
        {
            var settingsString = new StringBuilder();

            // With a null map the PublicServiceUri slot is empty. Otherwise entries are joined as
            // key=value separated by commas; for example, entries a→x and b→y give "a=x,b=y".
            var publicUriSettings = (_publicServiceUris == null) ? string.Empty :
                string.Join(",", _publicServiceUris.Select(kvp => kvp.Key + "=" + kvp.Value.ToString()));

            // Invariant culture keeps number formatting independent of the current culture. The
            // customer id, service key parameters, cache objects, external cache connection
            // string, DisableTenantCredentialsCache and DomainLocalGroupsDomain are not included
            // in the text.
            settingsString.AppendFormat(CultureInfo.InvariantCulture,
                "Settings[(IdentityUri={0},TicketingUri={1},DirectoryUri={2},CwsUri={3},DisableDomainCache={4},DomainInfoRefreshIntervalInMins={5},TenantCredentialsRefreshIntervalInMins={6},IdentityPingCount={7},IdentityPingIntervalInMins={8},DomainName={9},CWCApiTimeout={10}, DDCUri={11}), PublicServiceUri={12}, VirtualSiteId={13}, EncodeUriPath={14}, CacheAllForestDomains={15}] ",
                _identityUri,_ticketingUri,_directoryUri,_cwsUri,_disableDomainCache,_domainInfoRefreshIntervalInMins,_tenantCredentialsRefreshIntervalInMins,_identityPingCount,_identityPingIntervalInMins, _domainName, _cwcApiTimeoutInMilliSeconds, _ddcUri, publicUriSettings, _virtualSiteId,_encodeUriPath, _cacheAllForestDomains);

            return settingsString.ToString();
        }

        /// <summary>
        /// Encapsulates the CWC credentials and keeps their secrets in memory as SecureStrings.
        /// </summary>
        public class CacheableCWCCredentials
        {
            /// <summary>
            /// Secrets are held only as read-only SecureStrings; a null input leaves the matching
            /// field null.
            /// </summary>
            private SecureString _apiKey;
            private SecureString _secretKey;
            private SecureString _serviceKey;
            private SecureString _bearerToken;

            public CacheableCWCCredentials()
            {
            }

            /// <summary>
            /// Each secret is assigned through its property setter, so it is converted to a
            /// SecureString on the way in.
            /// </summary>
            public CacheableCWCCredentials(ObviNexAuthenticationProfile credentials)
            {
                CustomerId  = credentials.CustomerId;
                ApiKey      = credentials.ApiKey;
                SecretKey   = credentials.SecretKey;
                ServiceKey  = credentials.ServiceKey;
                BearerToken = credentials.BearerToken;
                ServiceName = credentials.ServiceName;
                InstanceId  = credentials.InstanceId;
                RouteTemplate = credentials.RouteTemplate;
            }

            public string CustomerId { get; set; }
            public string ServiceName { get; set; }
            public string InstanceId { get; set; }
            public string RouteTemplate { get; set; }

            public string ApiKey
            {
                // Every read builds a new managed string from the SecureString, so each access
                // yields a separate plain-text copy.
                get => SecureStringToString(_apiKey);
                set => _apiKey = StringToSecureString(value);
            }

            public string SecretKey
            {
                get => SecureStringToString(_secretKey);
                set => _secretKey = StringToSecureString(value);
            }

            public string ServiceKey
            {
                get => SecureStringToString(_serviceKey);
                set => _serviceKey = StringToSecureString(value);
            }

            public string BearerToken
            { 
                get => SecureStringToString(_bearerToken);
                set => _bearerToken = StringToSecureString(value);
            }

            /// <summary>
            /// Converts the API cache CWC credentials representation to the runtime CWC credentials
            /// </summary>
            /// <returns></returns>
            public ObviNexAuthenticationProfile ToCWCCredentials()
            {
                // Each property read here decrypts its secret again. InMemoryOnly is set to true
                // on every profile built this way.
                return new ObviNexAuthenticationProfile
                {
                    CustomerId    = CustomerId,
                    ApiKey        = ApiKey,
                    SecretKey     = SecretKey,
                    ServiceKey    = ServiceKey,
                    BearerToken   = BearerToken,
                    ServiceName   = ServiceName,
                    InstanceId    = InstanceId,
                    RouteTemplate = RouteTemplate,
                    InMemoryOnly  = true
                };
            }

            /// <summary>
            /// Converts a string to a SecureString
            /// This method only encrypts the string in memory and not in CWC
            /// The original string is no longer modifiable after conversion, since it is marked as a Read-Only SecureString
            /// </summary>
            /// <param name="conversionString">string that needs to be encrypted</param>
            /// <returns>Encrypted SecureString</returns>
            private static SecureString StringToSecureString(string conversionString)
            {
                // Null stays null. An empty string still produces an empty SecureString, which
                // SecureStringToString reads back as null, so both inputs come back as null.
                if (conversionString is null)
                    return null;

                var secureString = new SecureString();

                foreach (var c in conversionString)
                    secureString.AppendChar(c);

                // After MakeReadOnly, further changes to the SecureString throw
                // InvalidOperationException, so a stored secret can only be replaced, not edited.
                secureString.MakeReadOnly();

                return secureString;
            }

            // Decrypts a SecureString
            private static string SecureStringToString(SecureString secureString)
            {
                // A length of zero returns null, so "set to empty" and "never set" look the same
                // to callers.
                if (secureString == null || secureString.Length <= 0)
                    return null;

                var ptr = IntPtr.Zero;

                try
                {
                    // Copies the characters into unmanaged memory as UTF-16 so that a managed
                    // string can be built from them.
                    ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                    return Marshal.PtrToStringUni(ptr);
                }
                finally
                {
                    // Runs even if building the string throws. It zeroes the unmanaged copy before
                    // freeing it, so the plain text does not linger in that buffer.
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }
        }
    }
}
