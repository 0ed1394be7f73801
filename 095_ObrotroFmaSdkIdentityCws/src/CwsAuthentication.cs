/*
 * Validates incoming authorization headers that carry a bearer token, a service key or both, and
 * builds outgoing authorization headers, as a pluggable identity provider. Initialize must run
 * first. It stores the tenant and routing settings, builds the RSA signer and, in cloud
 * deployments, an ACL access checker; until then, authentication returns InternalError and
 * service-key header generation returns an empty string. Every public AuthenticateHeader overload
 * ends in the string-based AuthenticateHeaderValue, several of them through the Uri-based
 * overload, which retries with differently unescaped forms of the URL. Each validation builds a
 * short-lived CCAuthHandle for its chosen route template and request handler, while the long-lived
 * AuthHandle only parses and decodes headers and wraps trust tokens. The async ACL variant adds a
 * per-service ACL check for multitenant service keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Interop;
using Obrotro.CloudServices.Security.CCAuth.Logging;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.CloudServices.Security.CCAuth.Security;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.Trust.Api;
using Obrotro.Fma.Sdk.Identity.Common;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Obrotro.Fma.Sdk.Utilities.Service;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using Obrotro.Fma.Sdk.Utilities.Transactions;
using Obrotro.Trust.Library;
using Obrotro.Trust.Library.BearerToken;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Cloud.AclStore;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Utils.Assembly;
using Obrotro.Xaxd.Utils.Strings;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using AuthorizationCode = Obrotro.Fma.Sdk.Identity.Interface.AuthorizationCode;
using NativeLibrary = Obrotro.CloudServices.Security.CCAuth.Interop.NativeLibrary;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Registered under the plugin name "CWS", the same name that is passed to the base constructor
    /// as this provider's Name.
    /// </summary>
    [Plugin("CWS")]
    public sealed class CwsAuthentication : IdentitySettingsObserverBase, IIdentityAuthenticationProvider
    {
        /// <summary>
        /// Extra log properties given to the ACL store client logger so its entries carry their own
        /// event source; shared by all instances and never modified.
        /// </summary>
        private static readonly Dictionary<string, object>      _loggingProperties = new Dictionary<string, object> { { "EventSource", "AclStoreClient" } };
        /// <summary>
        /// Setting names handed to the base class with the provider name; the nameof entries follow
        /// any rename of those CwsAuthSettings properties, while "Tenant" is a fixed literal.
        /// </summary>
        private static readonly string[]                        _configurableSettings =  {"Tenant", nameof(CwsAuthSettings.RoutingTemplateUri), nameof(CwsAuthSettings.CCAuthLoggingLevel)};
        /// <summary>
        /// Keys must stay lowercase: UriUnEscape matches them case-insensitively but lowercases
        /// each match before the lookup, so "%3A" and "%3a" both map to ":" and an uppercase key
        /// would never be found.
        /// </summary>
        private static readonly IDictionary<string, string> EscapeCharMap = new Dictionary<string, string>() { { "%3a", ":" } , { "%27", "'" }, { "%28", "(" }, { "%29", ")" }, { "%21", "!" }, { "%2a" , "*"}, { "%5b" , "["}, { "%5d" , "]"} };
        /// <summary>
        /// Keyed by HttpMethod.ToString(), which gives the method name such as "GET"; CCAuthorized
        /// indexes it directly, so a verb missing here throws KeyNotFoundException, which the
        /// caller's catch turns into InternalError.
        /// </summary>
        private static readonly SortedDictionary<string, RequestMethod> RequestMethodsMapping =
           new SortedDictionary<string, RequestMethod>
           {
               {"GET", RequestMethod.Get},
               {"HEAD", RequestMethod.Head},
               {"POST", RequestMethod.Post},
               {"PUT", RequestMethod.Put},
               {"PATCH", RequestMethod.Patch},
               {"OPTIONS", RequestMethod.Options},
               {"DELETE", RequestMethod.Delete},
               {"TRACE", RequestMethod.Trace},
           };

        /// <summary>
        /// Sends each library log level to the FMA logger: Trace and Informational become plain
        /// trace messages, Warning goes out as a warning, Error becomes a warning when the per-call
        /// errorsAsWarning flag is true, and Disabled drops the message.
        /// </summary>
        private static readonly SortedDictionary<LoggingLevel, Action<IFmaLog, string, bool>> LogFuncs =
            new SortedDictionary<LoggingLevel, Action<IFmaLog, string, bool>>
            {
                {LoggingLevel.Trace, (log, s, _) => log.TraceMsg(s)},
                {LoggingLevel.Warning, (log, s, _) => log.ToSplunk().TraceWarning(s)},
                {LoggingLevel.Error, (log, s, errorAsWarning) => {if(errorAsWarning) log.ToSplunk().TraceWarning(s); else log.ToSplunk().TraceErr(s);}},
                {LoggingLevel.Informational, (log, s, _) => log.TraceMsg(s)},
                {LoggingLevel.Disabled, (_, _, _) => { }},
            };

        /// <summary>
        /// Static, so every instance and call builds its HttpRequestHandler over this one
        /// HttpClientHandler instead of creating a new one; nothing here disposes it.
        /// </summary>
        private static readonly HttpMessageHandler SharedMessageHandler = new HttpClientHandler();
        /// <summary>
        /// Held only by Initialize, so concurrent reinitializations apply settings and replace the
        /// signer and ACL checker one at a time.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Has no signer, route template or request handler; used only to parse and decode headers
        /// and to wrap trust tokens, and disposed with the provider.
        /// </summary>
        private readonly CCAuthHandle AuthHandle = new CCAuthHandle(new CCAuthHandleOptions
        {
            ConfigurationOptions = new CCAuthOptions
            {
                NativeLibrary = NativeLibrary.None, // Force the library not to use its native library, which requires a user home directory that UMS doesn't provide
            }
        });

        /// <summary>
        /// Updated in place by Initialize and read by every authentication and header-generation
        /// call.
        /// </summary>
        private readonly CwsAuthSettings _authSettings;
        /// <summary>
        /// Shared with every handle built by CreateCCAuthHandle with DisposeSigner false, so those
        /// handles leave it alive; Initialize disposes and replaces it, and Dispose releases it.
        /// </summary>
        private RSASigner _rsaSigner;
        /// <summary>
        /// Exists only after a cloud Initialize; CheckAclAccessAsync points it at the current
        /// request's logger before each ACL check.
        /// </summary>
        private FmaExtensionsLogger _aclStoreClientLogger;
        /// <summary>
        /// Null unless Initialize ran in a cloud environment with a signing key and a data store
        /// URI; CheckAclAccessAsync denies access while it is null.
        /// </summary>
        private AclClientAccessChecker _aclClientAccessChecker;
        /// <summary>
        /// Volatile so a Dispose on one thread is seen by reads on others.
        /// </summary>
        private volatile bool _disposed;
        /// <summary>
        /// Source of the trace span that each core authentication call opens.
        /// </summary>
        private static readonly ObrotroActivitySource AuthScopeActivitySource =
            new ObrotroActivitySource(typeof(CwsAuthentication));

        public CwsAuthentication() : base("CWS", _configurableSettings)
        {
            _authSettings = new CwsAuthSettings();
        }

        /// <summary>
        /// Standard dispose pattern; SuppressFinalize is called even though no finalizer is
        /// declared here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Applies a settings dictionary under _lock. A null dictionary logs an error, and
        /// unchanged settings only log, so neither resets Initialized nor touches the signer or ACL
        /// checker. Missing tenant or route template logs and returns early, leaving Initialized as
        /// it was. Any exception, including one from signer or ACL client creation, is wrapped in
        /// IdentityProviderNotInitializedException.
        /// </summary>
        public override void Initialize(IDictionary<string, object> settings)
        {
            Log.Init(typeof(CdfModule), "FmaIdentity");
            lock (_lock)
            {
                try
                {
                    if (settings != null)
                    {
                        // UpdateSettings returns true only when something changed; only then are
                        // the signer and ACL checker rebuilt.
                        if (_authSettings.UpdateSettings(settings))
                        {
                            if (!string.IsNullOrEmpty(_authSettings.TenantName) && !string.IsNullOrEmpty(_authSettings.RoutingTemplateUri))
                            {
                                // Set before the signer is built, so a configuration without a
                                // signing key still counts as initialized and _rsaSigner keeps
                                // whatever value it held before.
                                Initialized = true;
                                StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CwsAuthentication.Initialize: Initialized '{0}', {1}", Name, _authSettings.ToString());
                            }
                            else
                            {
                                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsAuthentication.Initialize: Failed to initialize {0} as all settings were not provided. " +
                                                                              "TenantName Available:{1}, RoutingTemplateUri Available:{2}",
                                                                    Name, !string.IsNullOrEmpty(_authSettings.TenantName), !string.IsNullOrEmpty(_authSettings.RoutingTemplateUri));
                                return;
                            }

                            // Without a signing key, neither a new signer nor the ACL checker is
                            // built in this call.
                            if (_authSettings.ServiceKeyParams.SigningKey.HasValue)
                            {
                                // Create the RSA signer
                                _rsaSigner?.Dispose();
                                // Per-call handles do not own the signer, so disposing the old one
                                // here is the only release it gets besides Dispose.
                                _rsaSigner = new RSASigner(_authSettings.ServiceKeyParams.SigningKey.Value, NativeLibrary.None);

                                // ACL checking is set up only in cloud environments that also
                                // configure a data store URI; elsewhere _aclClientAccessChecker
                                // stays as it was.
                                if (FmaEnv.IsCloud && !string.IsNullOrEmpty(_authSettings.DataStoreServiceUri))
                                {
                                    // Add client configuration, including ACL and policies
                                    var profile = new ObviNexAuthenticationProfile()
                                    {
                                        ServiceName = _authSettings.ServiceKeyParams.ServiceName.Value,
                                        InstanceId = _authSettings.ServiceKeyParams.InstanceId.Value,
                                        ServiceKey = _authSettings.ServiceKeyParams.SigningKey.Value,
                                        CustomerId = _authSettings.TenantName,
                                        InMemoryOnly = true,
                                        ProfileType = ObviNexProfileType.CloudServiceKey,
                                    };

                                    // One logger instance serves both the remote ACL client and
                                    // the local backend configuration built below.
                                    _aclStoreClientLogger = new FmaExtensionsLogger(
                                        _authSettings.AclClientLoggingLevel,
                                        _loggingProperties);

                                    // GetAclStoreClient gets its own logger from the configuration
                                    var aclClient = _authSettings
                                        .DataStoreServiceUri
                                        .GetAclStoreClientConfiguration(profile, _authSettings.AclStore, TimeSpan.FromSeconds(_authSettings.AclRequestTimeoutSecs),
                                            _aclStoreClientLogger)
                                        .GetAclStoreClient();

                                    // The local backend reads its ACL and policy definitions from
                                    // JSON resources embedded in the ACL store assembly, so the
                                    // resource names must match exactly.
                                    var aclAssembly = typeof(AclStoreClientConfiguration).Assembly;
                                    var configuration = new AclStoreClientConfiguration
                                    {
                                        Logger = _aclStoreClientLogger,
                                        ExtendedConfiguration =
                                        {
                                            ["AclDefinitionsJson"] = aclAssembly.GetEmbeddedResource("Obrotro.Xaxd.Cloud.AclStore._Acls_.acls.json"),
                                            ["PolicyDefinitionsJson"] = aclAssembly.GetEmbeddedResource("Obrotro.Xaxd.Cloud.AclStore._Acls_.policy.json")
                                        }
                                    };

                                    // Local backend built from the embedded definitions; it is
                                    // paired with the remote client in the checker below.
                                    var localAcl = new ClientWithFileBackend(configuration, null);

                                    _aclClientAccessChecker = new AclClientAccessChecker(aclClient, localAcl);
                                }
                            }
                        }
                        else
                        {
                            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("CwsAuthentication.Initialize: No change in settings detected.");
                        }
                    }
                    else
                    {
                        StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsAuthentication.Initialize: Failed to initialize {0} as no settings were provided.", Name);
                    }
                }
                catch (Exception ex)
                {
                    // The lock is released as the exception propagates, so a later Initialize can
                    // retry.
                    throw new IdentityProviderNotInitializedException("Failed to initialize " + Name + " provider", ex);
                }
            }
        }

        /// <summary>
        /// A null method is validated as GET. Admin claims are requested and custom administrators
        /// are allowed, so the result carries the AdminClaims that CheckAccess needs later.
        /// </summary>
        private static IIdentityValidationResult CCAuthorized(string header, string customerId, string url, HttpMethod method, CCAuthHandle handle)
        {
            using (var m = new RequestMessage { Method = RequestMethodsMapping[(method ?? HttpMethod.Get).ToString()], Uri = url })
            {
                var result = handle.ValidateIdentity(header, m,
                    new IdentityValidationContext
                    {
                        CustomerId = customerId,
                        FetchAdminClaims = true,
                        AllowCustomAdministrators = true,
                    });
                return result;
            }
        }

        /// <summary>
        /// Resolves the template policy for the customer through the same per-call handle, then
        /// asks the handle whether the user and its admin claims satisfy it; returns the handle's
        /// boolean verdict.
        /// </summary>
        private static bool CheckAccess(string customerId, string userId, IAdminClaims adminClaims, AccessPolicy templatePolicy, CCAuthHandle handle)
        {
            var policyResult = handle.GetRequiredPolicy(templatePolicy, customerId);
            var queryContext = new AccessQueryContext { CustomerId = customerId, UserId = userId, AdminClaims = adminClaims };

            return handle.CheckAccess(policyResult, queryContext);
        }

        /// <summary>
        /// Builds the per-request handle used for validation. Public-key refresh on failure is
        /// turned on only when the route is the FMA template. The caller's handler is wrapped in
        /// CustomHttpRequestHandler with the route template, and the handle always disposes that
        /// wrapper, while disposeHandler goes to the wrapper. The shared signer is attached but not
        /// owned.
        /// </summary>
        private CCAuthHandle CreateCCAuthHandle(string routeTemplatingUri, IRequestHandler requestHandler, bool disposeHandler, CircuitBreakerRequirement circuitBreakerRequirement, int requestTimeoutSecs, bool asyncCacheRefresh, IFmaLog logger, bool errorsAsWarning)
        {
            return new CCAuthHandle(new CCAuthHandleOptions
            {
                Logger = DelegatingLogger.Wrap((level, msg) => LogFuncs[level].Invoke(logger, msg, errorsAsWarning)),
                LoggingLevel = _authSettings.CCAuthLoggingLevel ,
                RequestHandler = new CustomHttpRequestHandler(requestHandler, disposeHandler, routeTemplatingUri),
                DisposeRequestHandler = true,
                ConfigurationOptions = new CCAuthOptions
                {
                    RefreshPublicKeysOnFailure = routeTemplatingUri == _authSettings.CCAuthFMARoutingTemplateUri,
                    RouteTemplate = routeTemplatingUri,
                    ServiceName = _authSettings.ServiceKeyParams.ServiceName.Value,
                    ServiceInstanceId = _authSettings.ServiceKeyParams.InstanceId.Value,
                    CircuitBreakerRequirement = circuitBreakerRequirement,
                    RequestTimeout = requestTimeoutSecs,
                    RefreshCacheAsynchronously = asyncCacheRefresh,
                    NativeLibrary = NativeLibrary.None
                },
                Signer = _rsaSigner,
                DisposeSigner = false,
            });
        }

        /// <summary>
        /// Handle used only to sign outgoing service keys: it has no route template or request
        /// handler, and library errors are always logged as errors.
        /// </summary>
        private CCAuthHandle CreateCCAuthHandle(IFmaLog logger)
        {
            var serviceKeyParams = _authSettings.ServiceKeyParams;

            var configOptions = new CCAuthOptions
            {
                ServiceName = serviceKeyParams.ServiceName.Value,
                ServiceInstanceId = serviceKeyParams.InstanceId.Value,
                NativeLibrary = NativeLibrary.None, // Force the library not to use its native library, which requires a user home directory that UMS doesn't provide
            };

            return new CCAuthHandle(new CCAuthHandleOptions
            {
                Logger = DelegatingLogger.Wrap((level, msg) => LogFuncs[level].Invoke(logger, msg, false)),
                LoggingLevel = _authSettings.CCAuthLoggingLevel,
                ConfigurationOptions = configOptions,
                Signer = _rsaSigner,
                DisposeSigner = false,
            });
        }

        /// <summary>
        /// Core validation for one URL string. It returns InternalError when not initialized or
        /// when anything throws, and otherwise returns the library's result converted to an
        /// AuthorizationResult, optionally overridden by the user access check. It chooses route
        /// template, request handler, circuit breaker and timeout from the kind of credential in
        /// the header.
        /// </summary>
        private AuthorizationResult AuthenticateHeaderValue(string header, AuthenticationSettings authSettings, string url = null, HttpMethod method = null,
            IRequestHandler localhandler = null, bool disposeLocalHandler = true, IFmaLog logger = null, string loggingId = null)
        {
            using var activity = AuthScopeActivitySource.StartActivity("CwsAuthentication");

            // Falls back to the static logger and attaches the current trace context, so every log
            // line below can be correlated with the span.
            logger = (logger ?? StaticLogHelper<StaticFmaLogBuilder>.Logger).WithTraceContext();

            if (!Initialized)
            {
                logger.TraceErr( "CwsAuthentication.AuthenticateHeaderValue: Authentication provider is not initialized");

                activity?.SetObrotroStatusError("CwsAuthentication.AuthenticateHeaderValue: Authentication provider is not initialized");

                return AuthorizationResult.FromCode(AuthorizationCode.InternalError);
            }

            try
            {
                // The template is used only by the user access check further down; null or empty
                // arrays from the caller fall back to the single built-in permission and scope.
                var template = new AccessPolicy()
                {
                    Permissions = authSettings.Permissions != null && authSettings.Permissions.Length > 0 ? authSettings.Permissions : new[] { "CC:Admin:RalveVan:ANY" },
                    Scopes = authSettings.Scopes != null && authSettings.Scopes.Length > 0 ? authSettings.Scopes : new[] { "CC:c_[customer]:RalveVan:ANY:ANY" }
                };

                // A per-call CustomerId takes precedence over the configured tenant.
                var customer = authSettings.CustomerId ?? _authSettings.TenantName;

                // A null IsFeatureEnabled delegate means both toggles count as off.
                var isHybridConnectivityFeatureToggleOn = _authSettings.IsFeatureEnabled != null && _authSettings.IsFeatureEnabled.Invoke(SiteFeature.HybridConnectivityServicesAuth);
                var refreshCCAuthCacheAsynchronouslyFt = _authSettings.IsFeatureEnabled != null && _authSettings.IsFeatureEnabled.Invoke(SiteFeature.CccCacheRefreshPf);

                // The long-lived handle only splits the header here, so parsing works without a
                // route template; either output may be null or empty.
                AuthHandle.ParseAuthorizationHeader(header, out var bearerToken, out var serviceKey);

                var isFmaBearerToken = false;
                var isFmaServiceKey = false;
                var cwsAuthenticationLogMessage = "CwsAuthentication.AuthenticateHeaderValue: Authenticating ";

                if (!string.IsNullOrEmpty(bearerToken))
                {
                    // A bearer token counts as FMA only when its issuer is "fma", compared
                    // ignoring case; any other issuer goes down the CC path.
                    isFmaBearerToken = new ReadOnlyBearerData(bearerToken, null).Issuer.Equals("fma", StringComparison.OrdinalIgnoreCase);
                    if (isFmaBearerToken)
                    {
                        cwsAuthenticationLogMessage += "an FMA bearer token, ";
                        if (activity != null) activity.DisplayName = "CwsAuthentication/BearerToken/FMA";
                    }
                    else
                    {
                        cwsAuthenticationLogMessage += "a CC bearer token, ";
                        if (activity != null) activity.DisplayName = "CwsAuthentication/BearerToken/CC";
                    }
                }

                if (!string.IsNullOrEmpty(serviceKey))
                {
                    // Unlike bearer tokens, a service key is classed as FMA by the caller's
                    // UseFmaRouteTemplate setting, not by its content.
                    isFmaServiceKey = authSettings.UseFmaRouteTemplate;
                    if (isFmaServiceKey)
                    {
                        cwsAuthenticationLogMessage += "fma service key, ";
                        if (activity != null) activity.DisplayName = "CwsAuthentication/ServiceKey/FMA";
                    }
                    else
                    {
                        cwsAuthenticationLogMessage += "cc service key, ";
                        if (activity != null) activity.DisplayName = "CwsAuthentication/ServiceKey/CC";
                    }
                }

                // If a header carries both credentials, either FMA flag selects the FMA route; the
                // span name reflects the service key because it is set last.
                var shouldUseFmaRouteTemplate = isFmaBearerToken || isFmaServiceKey;

                CircuitBreakerRequirement circuitBreakerRequirement = default;

                // A circuit breaker is configured only on the CC route and only when both the
                // hybrid-connectivity toggle and the setting are on; otherwise the default
                // requirement is passed.
                if (isHybridConnectivityFeatureToggleOn
                    && _authSettings.CCAuthEnableCircuitBreaker
                    && !shouldUseFmaRouteTemplate)
                {
                    circuitBreakerRequirement = new CircuitBreakerRequirement
                    {
                        FailureThreshold = _authSettings.CCAuthCircuitBreakerFailureThreshold,
                        SuccessThreshold = _authSettings.CCAuthCircuitBreakerSuccessThreshold,
                        ResetTimeout = TimeSpan.FromSeconds(_authSettings.CCAuthCircuitBreakerResetTimeout),
                    };
                }

                var inlineProperties = new Dictionary<string, object>
                {
                    { "EventSource", "CCAuth" }
                };

                ServiceKey decodedServiceKey = null;

                // The decoded key is used only for the log properties and span tags below.
                if (serviceKey != null)
                {
                    decodedServiceKey = AuthHandle.DecodeServiceKey(serviceKey);
                }

                // Missing values are recorded as "**Null**" so the log and span fields are always
                // present.
                inlineProperties["BearerToken"]         = bearerToken.TraceBearerToken(true);
                inlineProperties["CallerServiceName"]   = decodedServiceKey?.ServiceName ?? "**Null**";
                inlineProperties["CallerServiceInstanceId"] = decodedServiceKey?.InstanceId ?? "**Null**";
                inlineProperties["TargetUri"]           = url ?? "**Null**";

                var _ = activity?.SetTag("cwsauth.safe_bearer_token"      , inlineProperties["BearerToken"])
                                 .SetTag("cwsauth.caller_service_name"    , inlineProperties["CallerServiceName"])
                                 .SetTag("cwsauth.caller_service_instance_id", inlineProperties["CallerServiceInstanceId"])
                                 .SetTag("cwsauth.target_uri"             , inlineProperties["TargetUri"]);

                // When the CC-specific template is null, the general RoutingTemplateUri that
                // Initialize required is used instead.
                var routeTemplatingUri = !shouldUseFmaRouteTemplate // Use the FMA route template only for FMA service keys and bearer tokens
                    ? _authSettings.CCAuthCCRoutingTemplateUri ?? _authSettings.RoutingTemplateUri
                    : _authSettings.CCAuthFMARoutingTemplateUri;

                // The default handler wraps the shared message handler with false as its second
                // argument; a caller-supplied handler replaces it only on the FMA route and is
                // ignored for CC credentials.
                IRequestHandler reqHandler = new HttpRequestHandler(SharedMessageHandler, false);

                var disposeReqHandler = true;
                if (shouldUseFmaRouteTemplate && localhandler != null)
                {
                    reqHandler = localhandler;
                    disposeReqHandler = disposeLocalHandler;
                }

                var authSettingsString = authSettings.ToString(); // Convert this to a string now so that logger.TraceMsg can run on a background thread.
                logger.TraceMsg("{0}AuthSettings: {1}, Customer: {2}, Url: {3}, Method: {4}, RefreshCCAuthCacheAsynchronouslyFT: {5}, " +
                                "authSettings.CCAuthEnableAsyncCacheRefresh: {6}, routeTemplatingUri: {7}",
                        cwsAuthenticationLogMessage,
                        authSettingsString, customer, url, method, refreshCCAuthCacheAsynchronouslyFt, _authSettings.CCAuthEnableAsyncCacheRefresh, routeTemplatingUri);

                // The timeout is converted with integer division, so 2500 ms becomes 2 seconds and
                // 800 ms becomes 0. Asynchronous cache refresh needs both the toggle and the
                // setting. The handle and its request handler wrapper are disposed when this
                // method returns.
                using var ccAuthHandle = CreateCCAuthHandle(
                        routeTemplatingUri,
                        reqHandler,
                        disposeReqHandler,
                        circuitBreakerRequirement,
                        (authSettings.TimeoutInMs ?? _authSettings.CCAuthRequestTimeoutMs) / 1000,
                        refreshCCAuthCacheAsynchronouslyFt && _authSettings.CCAuthEnableAsyncCacheRefresh,
                        logger
                            .WithProperties(inlineProperties),
                        authSettings.CCAuthErrorsAsWarning);

                var validationResult = CCAuthorized(header, customer, url, method, ccAuthHandle);

                // The result is tagged with this provider's own service name and instance id from
                // the settings.
                var authorizationResult = AuthorizationResult.FromCCAuthResult(validationResult, _authSettings.ServiceKeyParams.ServiceName.Value, _authSettings.ServiceKeyParams.InstanceId.Value);

                // If a user access check flag is set and validation is successful and validation returns the user id
                // then check the access policy.
                if (validationResult.IsSuccessAuthorizationCode && authSettings.EnableUserAccessCheck &&
                    !string.IsNullOrEmpty(validationResult.UserId))
                {
                    // Runs only for successful validations that yield a user id when the caller
                    // enabled the check, so service-key calls without a user skip it; its verdict
                    // replaces the code with Ok or Forbidden.
                    var userAccessGranted = CheckAccess(customer, validationResult.UserId,
                        validationResult.AdminClaims, template, ccAuthHandle);
                    authorizationResult.AuthorizationCode =
                        userAccessGranted ? AuthorizationCode.Ok : AuthorizationCode.Forbidden;
                }

                logger.TraceMsg("CwsAuthentication.AuthenticateHeaderValue: result: {0} Service: ({1}) InstanceId: ({2})",
                    authorizationResult.AuthorizationCode, authorizationResult.ServiceName, authorizationResult.InstanceId);

                // Failed results mark the span as an error and attach the caller's settings string
                // for diagnosis.
                if (!authorizationResult.IsAuthorized)
                    activity?.SetObrotroStatusError($"Authentication failed: {authorizationResult.AuthorizationCode}")
                        .SetTag("cwsauth.settings", authSettingsString);

                return authorizationResult;
            }
            catch (Exception e)
            {
                logger.TraceErr("CwsAuthentication.AuthenticateHeaderValue Exception: {0}", e);

                activity?.RecordException(e, false, "Authentication failed: Unknown");

                return AuthorizationResult.FromCode(AuthorizationCode.InternalError);
            }
        }

        /// <summary>
        /// Tries up to four forms of the URL and stops at the first authorized one: the original
        /// string, that string after UriUnEscape, the URL-decoded AbsoluteUri, and the unescaped
        /// path with the query kept as is. Inner calls are told not to dispose the local handler,
        /// so it survives the retries and is released once at the end when disposeLocalHandler is
        /// true. A null uri gives one attempt with an empty URL.
        /// </summary>
        private AuthorizationResult AuthenticateHeaderValue(string header, AuthenticationSettings authSettings, Uri uri = null, HttpMethod method = null,
            IRequestHandler localhandler = null, bool disposeLocalHandler = true,
            IFmaLog logger = null, string loggingId = null)
        {
            var url = uri?.ToString() ?? String.Empty;
            var unEscapedUrl = UriUnEscape(url);
            var unEscapedUri = HttpUtility.UrlDecode(uri?.AbsoluteUri, Encoding.UTF8) ?? string.Empty;

            var result = AuthenticateHeaderValue(header, authSettings, url, method, localhandler, false, logger, loggingId);

            if (!result.IsAuthorized && !unEscapedUrl.Equals(url, StringComparison.OrdinalIgnoreCase))
                result = AuthenticateHeaderValue(header, authSettings, unEscapedUrl, method, localhandler, false, logger, loggingId);

            if (!result.IsAuthorized && !unEscapedUri.Equals(url, StringComparison.OrdinalIgnoreCase))
                result = AuthenticateHeaderValue(header, authSettings, unEscapedUri, method, localhandler, false, logger, loggingId);

            if (!result.IsAuthorized && uri != null)
            {
                var uriPath = (Uri.UnescapeDataString(string.IsNullOrEmpty(uri.Query) ? uri.AbsoluteUri : uri.AbsoluteUri.Replace(uri.Query, String.Empty)) + uri.Query).Trim();

                result = AuthenticateHeaderValue(header, authSettings, uriPath, method, localhandler, false, logger, loggingId);
            }

            if (disposeLocalHandler) (localhandler as IDisposable)?.Dispose();

            return result;
        }

        /// <summary>
        /// Rebuilds the URI from the forwarding headers first, then uses the retrying overload with
        /// no method (so validation uses GET) and no local handler.
        /// </summary>
        private AuthorizationResult AuthenticateHeaderValue(string header, AuthenticationSettings authSettings, Uri uri, IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers, string loggingId = null)
        {
            return AuthenticateHeaderValue(header, authSettings, HttpHelper.GetXForwardedUri(uri, headers), null, null, true, null, loggingId);
        }

        /// <summary>
        /// Blocks the calling thread until the task completes, with the given timeout passed to
        /// AsyncHelper.RunSync.
        /// </summary>
        private static T WaitForTask<T>(Task<T> t, int timeoutInMilliSeconds)
        {
           return AsyncHelper.RunSync(() => t, timeoutInMilliSeconds);
        }

        /// <summary>
        /// Only the percent-escapes listed in EscapeCharMap are replaced; for example "a%3Ab%2a"
        /// becomes "a:b*", while "%20" is left untouched.
        /// </summary>
        private static string UriUnEscape(string absoluteUri)
        {
            return Regex.Replace(absoluteUri, string.Join("|", EscapeCharMap.Keys),
                m => EscapeCharMap[m.Value.ToLower()], RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Releases the signer and the long-lived handle on the first call only; later calls just
        /// set the flag again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!_disposed)
                {
                    _rsaSigner?.Dispose();
                    AuthHandle.Dispose();
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Returns true only when the ACL checker completes without throwing. An
        /// UnauthorizedAccessException yields false without an error log, while any other exception
        /// is logged and also yields false. Every false result, including a missing checker or
        /// missing method or URI, logs an access-denied warning in the finally block.
        /// </summary>
        private async Task<bool> CheckAclAccessAsync(string serviceName, HttpMethod method, Uri uri, IFmaLog logger)
        {
            var result = false;
            // Read before the first await so the correlation id comes from the caller's
            // transaction context.
            var transactionId = TransactionIdStore.CurrentTransactionId;
            try
            {
                if (_aclClientAccessChecker == null)
                {
                    logger.ToSplunk().TraceErr("CwsAuthentication.CheckAclAccessAsync: ACL Client missing");
                    return result;
                }

                if (method == null || uri == null)
                {
                    logger.ToSplunk().TraceErr("CwsAuthentication.CheckAclAccessAsync: Missing Url path or HTTP method required for ACL check");
                    return result;
                }

                logger.TraceMsg("ACL Check: Method {0}, URL {1}, ServiceName {2}", method, uri.ToString(), serviceName);

                // Points the shared ACL logger at this request's logger so the checker's log lines
                // land with the caller's context.
                _aclStoreClientLogger.SetFmaLogger(logger);
                try
                {
                    // The resource is the URI path without its leading slashes, checked against
                    // the configured category and alternate category for the calling service name
                    // and the single HTTP method.
                    await _aclClientAccessChecker.CheckAccessAsync(_authSettings.AclCategory, _authSettings.AclAlternateCategory, uri.AbsolutePath.ToString().TrimStart('/'),
                        serviceName, "cwc", new string[] {method.ToString()}, _aclStoreClientLogger, correlationId: transactionId).ConfigureAwait(false);
                    result = true;
                }
                catch (UnauthorizedAccessException) { }

                logger.TraceMsg("ACL Check Result: Method {0}, URL {1}, ServiceName {2} Result: {3}", method, uri.ToString(), serviceName, result);

            }
            catch (Exception e)
            {
                logger.ToSplunk().TraceErr("ACL Check Exception: Method {0}, URL {1}, ServiceName {2} Exception: {3}", method, uri?.ToString(), serviceName, e.Message);
            }

            finally
            {
                if (!result) logger.ToSplunk().TraceWarning("Access Denied: Method {0}, URL {1}, ServiceName {2}", method, uri?.ToString(), serviceName);
            }
            return result;
        }
        /// <summary>
        /// Runs the retrying header validation against the URI rebuilt from forwarding headers,
        /// then applies the ACL check. An exact Ok for a multitenant service key ends as Ok or
        /// AclAccessFailed; with the ACL toggle off it stays Ok.
        /// </summary>
        private async Task<AuthorizationResult> AuthenticateHeaderWithAclCheckValueAsync(string header, HttpMessage requestMessage, AuthenticationSettings authSettings, CancellationToken cancellationToken, IRequestHandler localRequestHandler = null, bool disposeLocalHandler = true, IFmaLog logger = null)
        {
            var reqMessage = requestMessage.RequestUri;
            var uri = HttpHelper.GetXForwardedUri(reqMessage, requestMessage.Headers);

            var authzResult = AuthenticateHeaderValue(header, authSettings, uri, requestMessage.RequestMethod, localRequestHandler, disposeLocalHandler, logger);
            // Defaulted only after validation, which applies the same fallback internally, so the
            // ACL logging below always has a logger.
            logger ??= StaticLogHelper<StaticFmaLogBuilder>.Logger;

            // Only an exact Ok for a multitenant service key goes through the ACL check.
            // Every other result is returned unchanged.
            if (authzResult.AuthorizationCode == AuthorizationCode.Ok)
            {
                if (authzResult.IsMultitenantServiceKey)
                {
                    var isAclFtOn = _authSettings.IsFeatureEnabled != null && _authSettings.IsFeatureEnabled.Invoke(SiteFeature.ACL);
                    logger.TraceMsg(
                        $"ACL Feature Toggle Check: result: {isAclFtOn}");

                    var aclPolicyGranted = true;

                    if (isAclFtOn)
                    {
                        aclPolicyGranted = await CheckAclAccessAsync(
                            authzResult.ServiceName,
                            requestMessage.RequestMethod,
                            uri,
                                (logger ?? StaticLogHelper<StaticFmaLogBuilder>.Logger)
                                    .WithTraceContext())
                                    .ConfigureAwait(false);
                        logger.TraceMsg($"ACL policy check result: {aclPolicyGranted}");
                    }

                    authzResult.AuthorizationCode = aclPolicyGranted ? AuthorizationCode.Ok : AuthorizationCode.AclAccessFailed;
                }
            }

            return authzResult;
        }

        #region ExposedMethods

        /// <summary>
        /// Validates against a raw URL string with no method (so GET is used) and no local handler;
        /// the unescaping retries do not apply on this path.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, string url = null, string loggingId = null)
        {
            return AuthenticateHeaderValue(header, authSettings, url, null, null, true, null, loggingId).IsAuthorized;
        }

        /// <summary>
        /// Converts the Uri to a string and goes through the non-retrying string overload.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, string loggingId = null)
        {
            return AuthenticateHeader(header, authSettings, url.ToString(), loggingId);
        }

        /// <summary>
        /// Goes through the forwarded-URI path, so the unescaping retries apply.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers, string loggingId = null)
        {
            return AuthenticateHeaderValue(header, authSettings, url, headers, loggingId).IsAuthorized;
        }

        /// <summary>
        /// Same as the forwarded-header overload, but also returns the caller's service name and
        /// instance id from the result, even when not authorized.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers, out string serviceName, out string serviceInstanceId, string loggingId = null)
        {
            var result = AuthenticateHeaderValue(header, authSettings, url, headers, loggingId);

            serviceName = result.ServiceName;
            serviceInstanceId = result.InstanceId;

            return result.IsAuthorized;
        }

        /// <summary>
        /// Flattens the array-valued headers into the enumerable header list and reuses the
        /// forwarded-header overload.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, IEnumerable<KeyValuePair<string, string[]>> headers, string loggingId = null)
        {
            return AuthenticateHeader(header, authSettings, url, headers.ToHeaderList(), loggingId);
        }

        /// <summary>
        /// Converts the NameValueCollection with ToHeaderList and reuses the forwarded-header
        /// overload.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, NameValueCollection headers, string loggingId = null)
        {
            return AuthenticateHeader(header, authSettings, url, headers.ToHeaderList(), loggingId);
        }

        /// <summary>
        /// Also reports whether the result came from a multitenant service key, whatever the
        /// outcome.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, NameValueCollection headers, out bool isMultiTenantServiceKey, string loggingId = null)
        {
            var result = AuthenticateHeaderValue(header, authSettings, url, headers.ToHeaderList(), loggingId);

            isMultiTenantServiceKey = result.IsMultitenantServiceKey;

            return result.IsAuthorized;
        }

        /// <summary>
        /// Non-retrying string path with no forwarded headers; returns the service name taken from
        /// the result.
        /// </summary>
        public bool AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri url, out string serviceName, string loggingId = null)
        {
            var result = AuthenticateHeaderValue(header, authSettings, url.ToString(), null, null, true, null, loggingId);

            serviceName = result.ServiceName;

            return result.IsAuthorized;
        }

        /// <summary>
        /// Exposes the full AuthorizationResult and lets the caller supply method, handler, handler
        /// ownership and logger; the handler is used only on the FMA route.
        /// </summary>
        public AuthorizationResult AuthenticateHeader(string header, AuthenticationSettings authSettings, Uri uri = null,
            HttpMethod method = null, IRequestHandler localRequestHandler = null, bool disposeLocalHandler = true, IFmaLog logger = null)
        {
            return AuthenticateHeaderValue(header, authSettings, uri, method, localRequestHandler, disposeLocalHandler, logger);
        }

        /// <summary>
        /// Public entry for validation followed by the ACL check; it awaits
        /// AuthenticateHeaderWithAclCheckValueAsync and returns its result.
        /// </summary>
        public async Task<AuthorizationResult> AuthenticateHeaderWithAclCheckAsync(string header, HttpMessage requestMessage,
            AuthenticationSettings authSettings, CancellationToken cancellationToken, IRequestHandler localRequestHandler = null, bool disposeLocalHandler = true, IFmaLog logger = null)
        {
            return await AuthenticateHeaderWithAclCheckValueAsync(header, requestMessage, authSettings, cancellationToken, localRequestHandler, disposeLocalHandler, logger).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a service key for the target URI, signed through the shared RSA signer, and
        /// wraps it in an authorization header with no bearer token. Returns an empty string when
        /// the provider is not initialized.
        /// </summary>
        public string GenerateAuthenticationHeader(Uri targetUri, string loggingId = null)
        {
            if (!Initialized)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr("CwsAuthentication.GenerateAuthenticationHeader: Authentication provider is not initialized");
                return string.Empty;
            }
            using var ccAuthHandle = CreateCCAuthHandle(StaticLogHelper<StaticFmaLogBuilder>.Logger);
            using var m = new RequestMessage {Uri = targetUri.ToString()};
            var serviceKey = ccAuthHandle.CreateServiceKey(m);
            return ccAuthHandle.CreateAuthorizationHeader(null, serviceKey);
        }

        /// <summary>
        /// Exchanges the client id and secret with the trust service, blocking up to the timeout,
        /// and wraps the returned token in a bearer authorization header using the long-lived
        /// handle; it does not check Initialized.
        /// </summary>
        public string GenerateAuthenticationHeader(Uri trustUri, string clientId, string clientSecret, int timeoutInMilliSeconds)
        {
            using var trustClient = new TrustClient(trustUri, null, true);
            var tokenExchange = WaitForTask(trustClient.ExchangeSecretAsync(clientId, clientSecret), timeoutInMilliSeconds);
            return AuthHandle.CreateAuthorizationHeader(tokenExchange.Token, null);
        }

        #endregion
    }
}
