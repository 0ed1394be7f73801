/*
 * Authorizes incoming CoreWCF requests by checking an authorization header carried as a SOAP
 * message header, using the CCAuth and identity-provider libraries. CheckAccessCoreAsync first
 * rebuilds the URI the caller is expected to have signed, using the configured host, DNS,
 * X-Forwarded-* headers and port mappings. It then selects a header and routes service keys to
 * HandleObviNexServiceKey. That method validates the key, either directly or through a Polly
 * fallback wrapped around a circuit breaker. On success it publishes a principal with SID and role
 * claims, and an optional nested manager can still veto the request.
 */
namespace Obrotro.Fma.Sdk.Identity
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Net;
	using System.Net.NetworkInformation;
	using System.Net.WebSockets;
	using System.Runtime.Versioning;
	using System.Security.Authentication;
	using System.Security.Principal;
	using System.Threading;
	using System.Threading.Tasks;
	using CoreWCF;
	using CoreWCF.Channels;
	using Obrotro.CloudServices.Security.CCAuth;
	using Obrotro.Fma.Sdk.Identity.Interface;
	using Obrotro.Fma.Sdk.Utilities;
	using Obrotro.Fma.Sdk.Utilities.Logging;
	using Obrotro.Xaxd.Authentication.Models;
	using Obrotro.Xaxd.Utils.Windows;
	using Polly;
	using Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf;
	using Polly.CircuitBreaker;

	/// <summary>
    /// This class shall work with WCF services (not the WCFJson RESTful services) to check their incoming requests.
    /// The incoming request is checked for the CCAuth header to validate if the request is from known CC Service.
    /// </summary>
    /// <seealso cref="CoreWCF.ServiceAuthorizationManager" />
    [SupportedOSPlatform("windows")]
    public sealed class WcfServiceAuthorizationManager : ServiceAuthorizationManager
	{
        /// <summary>
        /// When non-empty, this takes precedence over the machine's own DNS name as the host placed
        /// into the rebuilt URI.
        /// </summary>
        private readonly string _hostAddress;
        /// <summary>
        /// Last-resort port override, used only when neither an X-Forwarded-Port header nor a host
        /// port mapping applies.
        /// </summary>
        private readonly ushort? _hostPort;
        /// <summary>
        /// Maps the listener's local port to the port seen from outside; keys and values are
        /// ushort, so the port is cast before lookup.
        /// </summary>
        private readonly IReadOnlyDictionary<ushort, ushort> _hostMappedPorts;
        private readonly ServiceAuthorizationManager _nestedAuthorizationManager;
        private readonly IFmaLog _log;
        /// <summary>
        /// Fully qualified machine name computed once in the constructor; used as the default
        /// target host and in error logs.
        /// </summary>
        private readonly string _hostName;
        /// <summary>
        /// Shared across all requests to this instance, so the circuit-breaker state counts
        /// failures from every caller together.
        /// </summary>
        private readonly ISyncPolicy<bool> _selfSignedAuthPolicy;

        /// <summary>
        /// Static, so one CCAuth handle parses and decodes headers for every instance of this
        /// manager.
        /// </summary>
        private static readonly CCAuthHandle AuthHandle = new CCAuthHandle(new CCAuthOptions { NativeLibrary = default });

		/// <summary>Initializes a new instance of the <see cref="WcfServiceAuthorizationManager" /> class.</summary>
        /// <param name="hostAddress">An optional host address to use for self-signed service keys.</param>
        /// <param name="hostPort">The optional host port.</param>
        /// <param name="hostMappedPorts">An optional mapping of internal container port to external host ports used for self-signed service keys.</param>
        /// <param name="log">The optional FmaLog instance used to output log messages.</param>
        /// <remarks>If (internal) container HostName shall be used when the backing host is unknown.</remarks>
        public WcfServiceAuthorizationManager(
			string hostAddress,
            ushort? hostPort = null,
			IReadOnlyDictionary<ushort, ushort> hostMappedPorts = null,
            IFmaLog log = null)
            : this(hostAddress, hostPort, hostMappedPorts, null, log)
        {
        }

		/// <summary>Initializes a new instance of the <see cref="WcfServiceAuthorizationManager" /> class.</summary>
        /// <param name="hostAddress">An optional host address to use for self-signed service keys.</param>
        /// <param name="hostPort">The optional host port.</param>
        /// <param name="hostMappedPorts">An optional mapping of internal container port to external host ports used for self-signed service keys.</param>
        /// <param name="nestedManager">A nested ServiceAuthorizationManager instance to call when the CCauth header is present.</param>
        /// <param name="log">The optional FmaLog instance used to output log messages.</param>
        /// <remarks>If (internal) container HostName shall be used when the backing host is unknown.</remarks>
        public WcfServiceAuthorizationManager(
            string hostAddress,
            ushort? hostPort,
			IReadOnlyDictionary<ushort, ushort> hostMappedPorts,
            ServiceAuthorizationManager nestedManager,
            IFmaLog log = null)
        {
            this._hostAddress = hostAddress;
            this._hostPort = hostPort;
            this._hostMappedPorts = hostMappedPorts;
            this._nestedAuthorizationManager = nestedManager;
            // Combines host and domain, and TrimEnd removes the dangling dot when there is no
            // domain: HostName "node1" with an empty DomainName gives "node1." and then "node1".
            var hostGlobalProps = IPGlobalProperties.GetIPGlobalProperties();
            this._hostName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", hostGlobalProps.HostName, hostGlobalProps.DomainName).TrimEnd('.');
            this._log = log ?? FmaNullLog.Instance;
            // After five consecutive exceptions from the wrapped call, the breaker opens for five
            // minutes. During that time calls are rejected without running, and the rejection
            // itself raises an exception.
            CircuitBreakerPolicy circuitBreakerPolicy = Policy.Handle<Exception>().CircuitBreaker(
                exceptionsAllowedBeforeBreaking: 5,
                durationOfBreak: TimeSpan.FromMinutes(5),
                onBreak: (ex, t) =>
                {
                    this._log.TraceMsg("ObviNexServiceAuthorizationManager: Circuit breaker open!");
                },
                onReset: () =>
                {
                    _log.TraceMsg("ObviNexServiceAuthorizationManager: Circuit breaker Reset!");
                }
            );
            // The fallback is the outer policy. Any exception from the useFmaTrust attempt,
            // including the breaker's rejection while open, reruns validation with useFmaTrust
            // false. The context dictionary supplies its arguments.
            this._selfSignedAuthPolicy = Policy<bool>.Handle<Exception>().Fallback(
                context => HandleObviNexServiceKey((Uri)context["uri"], (string)context["authHeader"], (OperationContext)context["operationContext"], false),
                (result, context) => _log.TraceMsg("ObviNexServiceAuthorizationManager.FallBack : Falling back to CC Trust for inter-service authentication")
            ).Wrap(circuitBreakerPolicy);
        }

        /// <summary>
        /// A message is rejected if the incoming request does not have CC Auth header.
        /// </summary>
        /// <param name="operationContext">
        /// Operation context for this message, from which the SOAP headers are collected.
        /// </param>
        /// <returns><c>true</c>, if the incoming call has the CC Auth headers, <c>false</c> otherwise.</returns>
        protected override async ValueTask<bool> CheckAccessCoreAsync(OperationContext operationContext)
        {
            // Stays false unless a branch below sets it; the finally block logs whatever value it
            // holds when the method leaves.
            bool authorized = false;
            bool isTrustBearerToken = false;
            bool hasXforwardedProto = false;
            bool hasXforwardedHost = false;
            bool hasXforwardedPort = false;
            // Runs before any header is read, so the trace context is attached even when
            // validation later throws.
            operationContext.AttachTraceContext();
            var channel = operationContext.GetCallbackChannel<IContextChannel>();
            // Starts as the raw listener address so that the catch and finally logs have a value
            // even if rebuilding the URI fails.
            var uri = channel.LocalAddress.Uri.ToString();
            MessageHeaders headers = operationContext.IncomingMessageHeaders;
            try
            {
                var targetHostAddress = !String.IsNullOrEmpty(_hostAddress) ? _hostAddress : _hostName;
                var srcHeaderIndex = headers.FindHeader("SignedWithIpAddress", operationContext.EndpointDispatcher.ContractNamespace);
                // A header parsing to true means the caller signed against an IP address. The host
                // name is then replaced by the first DNS address, so the rebuilt URI matches what
                // was signed.
                if (srcHeaderIndex >= 0 && Boolean.TryParse(headers.GetHeader<string>(srcHeaderIndex), out var signedWithIpAddress) && signedWithIpAddress)
                {
                    var dnsEntry = await Dns.GetHostEntryAsync(targetHostAddress).ConfigureAwait(false);
                    targetHostAddress = dnsEntry.AddressList.FirstOrDefault().ToString();
                }
                // The deconstructed flags are copied to the outer variables so the catch and
                // finally logs can report which forwarded headers were present.
                var (builder, _hasXforwardedProto, _hasXforwardedHost, _hasXforwardedPort) = ApplyXForwardedHeaders(operationContext, targetHostAddress, this._hostPort, this._hostMappedPorts);
                UriBuilder uriBuilder = builder;
                hasXforwardedProto = _hasXforwardedProto;
                hasXforwardedHost = _hasXforwardedHost;
                hasXforwardedPort = _hasXforwardedPort;
                // The rebuilt URI is lowercased before validation, so the check uses one canonical
                // casing of scheme, host and path.
                uri = (uriBuilder.Uri.ToString()).ToLowerInvariant();
                var headerVal = String.Empty;
                // Don't use null args, as we shall get exceptions for conversions.
                srcHeaderIndex = headers.FindHeader("Authorization", operationContext.EndpointDispatcher.ContractNamespace);
                if (srcHeaderIndex == -1)
                {
                    srcHeaderIndex = headers.FindHeader("Authorization", "http://obrotro.poshsdk.namespace/");
                }

                if (srcHeaderIndex == -1)
                {
                    srcHeaderIndex = headers.FindHeader("TrustBearerToken", "http://www.obrotro.com/fmaplatform/trust");
                    // Only the third lookup sets this flag, so an Authorization header never takes
                    // the trust-bearer branch.
                    isTrustBearerToken = srcHeaderIndex >= 0;
                }

                if (srcHeaderIndex >= 0)
                {
                    headerVal = headers.GetHeader<string>(srcHeaderIndex);
                }

                // Both checks are case-insensitive. A value starting with CWSAuth and containing
                // Service= anywhere is treated as a service key and fully validated.
                if (!string.IsNullOrEmpty(headerVal) &&
                    headerVal.StartsWith("CWSAuth", StringComparison.OrdinalIgnoreCase) &&
                    (headerVal.IndexOf("Service=", StringComparison.OrdinalIgnoreCase) != -1))
                {
                    authorized = HandleObviNexServiceKey(new Uri(uri), headerVal, operationContext);
                }
                else if (!string.IsNullOrEmpty(headerVal) &&
                    headerVal.StartsWith("CWSAuth", StringComparison.OrdinalIgnoreCase) &&
                    (headerVal.IndexOf("Bearer=", StringComparison.OrdinalIgnoreCase) != -1))
                {
                    // CWSAuth headers containing Bearer= are accepted here without further checks;
                    // the nested manager, when configured, still runs afterwards.
                    authorized = true;
                }
                else if (isTrustBearerToken)
                {
                    // Reached when a TrustBearerToken header exists, even if its value is empty or
                    // not CWSAuth.
                    authorized = true;
                }
                else
                {
                    _log.TraceErr("ObviNexServiceAuthorizationManager.CheckAccessCore[{0}]: Failing access for RemoteAddress '{1}' as auth header was missing >>>>>", headers.Action, uri);
                    // Buffers the whole request message so its full content can be written to the
                    // error log for the rejected call.
                    var copy = operationContext.RequestContext.RequestMessage.CreateBufferedCopy(Int32.MaxValue);
                    var cpMsg = copy.CreateMessage();
                    _log.TraceErr("ObviNexServiceAuthorizationManager.CheckAccessCore[{0}]: {1}", headers.Action, cpMsg.ToString());
                    authorized = false;
                }

                // The nested manager is consulted only after this manager has authorized, so it
                // can only narrow access and never grant it.
                if (authorized && this._nestedAuthorizationManager != null)
                {
                    authorized = await this._nestedAuthorizationManager.CheckAccessAsync(operationContext).ConfigureAwait(false);
                    if (!authorized)
                    {
                        _log.TraceErr("ObviNexServiceAuthorizationManager.CheckAccessCore[{0}]: The nested auth manager '{1}' failed authentication for {2}", headers.Action, this._nestedAuthorizationManager.GetType(), uri);
                    }
                }

                // Exceptions from header parsing, DNS, port parsing or key validation skip this
                // return, are logged below, and end in the final return false.
                return authorized;
            }
			catch (Exception e)
			{
                _log.TraceErr("ObviNexServiceAuthorizationManager.CheckAccessCore[{0}]: Channel local Address: '{1}', HostName: '{2}', HasXForwardProto: '{3}', HasXForwardHost: '{4}', HasXForwardPort: '{5}', Unexpected Exception: {6}", headers.Action, uri, this._hostName, hasXforwardedProto, hasXforwardedHost, hasXforwardedPort, e);
            }
			finally
			{
                // Runs on every exit path, including the exception path, and logs both the rebuilt
                // URI and the raw listener address.
                _log.TraceEntryExit("ObviNexServiceAuthorizationManager.CheckAccessCore[{0}]: Checked CCAuth header for RemoteAddress: '{1}', Channel local Address: '{2}', HasXForwardProto: '{3}', HasXForwardHost: '{4}', HasXForwardPort: '{5}', Success:{6} >>>>>",
                 headers.Action, uri, channel.LocalAddress.Uri, hasXforwardedProto, hasXforwardedHost, hasXforwardedPort, authorized);
            }
            // Only reached after the catch block, so any unexpected exception denies access.
            return false;
		}

        /// <summary>
        /// Handles the obrotro cloud service key.
        /// </summary>
        /// <param name="authHeader">The authentication header.</param>
        /// <param name="operationContext">The operation context.</param>
        /// <returns>true if the authentication was authenticated, false otherwise.</returns>
        private bool HandleObviNexServiceKey(Uri uri, string authHeader, OperationContext operationContext)
		{
			// Decodes the service key only to read its service name, which decides between the
			// policy-wrapped path and direct validation.
			bool authenticated = false;
			var authParams = string.Empty;
			AuthHandle.ParseAuthorizationHeader(authHeader, out var authScheme, out authParams);
			var svKey = AuthHandle.DecodeServiceKey(authParams);
			// For the one service name compared here, validation first tries useFmaTrust true
			// through the fallback and circuit-breaker policy. Failure there reruns it with
			// useFmaTrust false.
			if (svKey.ServiceName.Equals("XDDDC", StringComparison.OrdinalIgnoreCase))
			{
				// Use FMA trust for services not offered by Obrotro, as CCAuth isn't supporting public keys for PlugIIn SDK Auth for some reason.
				authenticated = _selfSignedAuthPolicy.Execute(context =>
					HandleObviNexServiceKey((Uri)context["uri"], (string)context["authHeader"], (OperationContext)context["operationContext"], true),
					new Dictionary<string, object>() { { "uri", uri }, { "authHeader", authHeader }, { "operationContext", operationContext } });
			}
			else
			{
				// Every other service goes straight to validation with useFmaTrust false; an
				// exception there propagates to CheckAccessCoreAsync, which denies access.
				authenticated = HandleObviNexServiceKey(uri, authHeader, operationContext, false);
			}

			return authenticated;
		}

		/// <summary>
		/// Validates the header and, on success, installs the caller's principal. It returns false
		/// on a plain failure, and on the useFmaTrust path it throws instead so the fallback policy
		/// can take over.
		/// </summary>
		private bool HandleObviNexServiceKey(Uri uri, string authHeader, OperationContext operationContext, bool useFmaTrust)
		{
			// On the useFmaTrust path, CCAuth errors are reported as warnings, because a failure
			// there is followed by a fallback attempt.
			bool ccAuthErrorsAsWarning = useFmaTrust; // False for CCAuth validations and true when using FMA Trust
			MessageHeaders headers = operationContext.IncomingMessageHeaders;
			var signedUrl = string.Empty;
			try
			{
				var customerId = string.Empty;
				var adminInstanceId = string.Empty;
				// The SignedUrl value is only used in log messages; validation itself receives the
				// rebuilt uri.
				var headerIndex = headers.FindHeader("SignedUrl", operationContext.EndpointDispatcher.ContractNamespace);
				if (headerIndex >= 0)
				{
					signedUrl = headers.GetHeader<string>(headerIndex);
                }

				// CustomerId is searched in the contract namespace and then in the SDK namespace;
				// if it is absent or empty, "root" is sent as the customer.
				headerIndex = headers.FindHeader("CustomerId", operationContext.EndpointDispatcher.ContractNamespace);
				if (headerIndex == -1)
				{
					headerIndex = headers.FindHeader("CustomerId", "http://obrotro.poshsdk.namespace/");
				}

				if (headerIndex >= 0)
				{
                    customerId = headers.GetHeader<string>(headerIndex);
				}

				string method = "POST"; // Defaults to POST
				// Without an HTTP request property, for example over a non-HTTP transport, the
				// method stays POST; otherwise the request's method is uppercased.
				if (operationContext.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out object objHttpRequestMessageProperty))
				{
					method = ((HttpRequestMessageProperty)objHttpRequestMessageProperty).Method.ToUpperInvariant();
				}

                // The uri and HTTP method are passed along with the header so the provider can
                // check what was signed. UseFmaRouteTemplate follows the useFmaTrust flag.
                AuthorizationResult srvKey = IdentityProvider.GetInitializedDefaultAuthenticationProvider()
                .AuthenticateHeader(authHeader, 
                    new AuthenticationSettings
                    {
                        AllowCustomAdmin = true,
                        UseFmaRouteTemplate = useFmaTrust,
                        CustomerId = string.IsNullOrEmpty(customerId) ? "root" : customerId,
                        CCAuthErrorsAsWarning = ccAuthErrorsAsWarning
                    }, 
                    uri,
                    new System.Net.Http.HttpMethod(method),
                    null /* signedRequestHandler */,
                    true,
                    _log);

                if (!srvKey.IsAuthorized)
				{
                    
					headerIndex = headers.FindHeader("SignedUrl", operationContext.EndpointDispatcher.ContractNamespace);
					if (headerIndex >= 0)
					{
						signedUrl = headers.GetHeader<string>(headerIndex);
					}

					// Throwing here makes the fallback policy run CCAuth validation and counts as
					// one failure toward opening the circuit breaker.
					if (useFmaTrust)
					{
                        throw new AuthenticationException($"Failed to authenticate using FMA Trust, Authorization code: {srvKey.AuthorizationCode}");
                    }

					_log.TraceErr("ObviNexServiceAuthorizationManager.HandleObviNexServiceKey[{0}]: Failed CC Auth header check >>>>> for uri: '{1}', signed uri: '{2}'", headers.Action, uri, signedUrl);
					// A plain false, not an exception, so the caller denies access without a
					// second validation attempt.
					return false;
				}
                
				var roles = new List<string>();
				IPrincipal principal = null;
				var instanceId = string.Empty;
				// A non-empty UserId makes this a user principal; otherwise the key is treated as
				// a service identity.
				if (!string.IsNullOrEmpty(srvKey.UserId))
				{
					roles.Add("User");
					var obrotroPrincipal = new ObviNexIdentity(srvKey.UserId, string.Empty, false, null, true);
					principal = new GenericPrincipal(obrotroPrincipal, roles.ToArray());
					if (!string.IsNullOrEmpty(srvKey.UserPrincipal))
					{
						obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn", srvKey.UserPrincipal));
					}

					// SIDs are derived from the uppercased user id through ToVirtualSid, so ids
					// differing only in case map to the same SID.
					var vsid = srvKey.UserId.ToUpperInvariant().ToVirtualSid().Value;
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/primarysid", vsid));
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid", vsid));
					// The group claims carry the ToString name of the BuiltinUsersSid enum member.
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/primarygroupsid", System.Security.Principal.WellKnownSidType.BuiltinUsersSid.ToString()));
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/groupsid", System.Security.Principal.WellKnownSidType.BuiltinUsersSid.ToString()));
				}
				else
				{
					bool isSelf = srvKey.isSelf;
					// The role is chosen from the key's tenancy: multitenant keys get
					// MultiTenantService, all others get SingleTenantService.
					roles.Add(srvKey.IsMultitenantServiceKey ? "MultiTenantService" : "SingleTenantService");
					// The individual SID includes the instance when present, so service "svc" with
					// instance "a1" derives it from "SVC:A1". The group SID always comes from
					// "SVC" alone, letting instances share one group.
					SecurityIdentifier serviceSid = !string.IsNullOrEmpty(srvKey.InstanceId) ?
						(srvKey.ServiceName.ToUpperInvariant() + ":" + srvKey.InstanceId.ToUpperInvariant()).ToVirtualSid() :
						(srvKey.ServiceName.ToUpperInvariant()).ToVirtualSid();
					var svGroupSid = (srvKey.ServiceName.ToUpperInvariant()).ToVirtualSid().Value;
					var serviceName = srvKey.ServiceName;
					var obrotroPrincipal = new ObviNexIdentity(serviceName, srvKey.InstanceId, isSelf, null, true);
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/primarysid", serviceSid.Value));
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid", serviceSid.Value));
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/primarygroupsid", svGroupSid));
					obrotroPrincipal.AddClaim(new System.Security.Claims.Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/groupsid", svGroupSid));
					principal = new GenericPrincipal(obrotroPrincipal, roles.ToArray());
					instanceId = srvKey.InstanceId;
				}

				// The principal is published in three places: the thread, the HTTP context when
				// one exists, and the "Principal" message property that later code can read.
				Thread.CurrentPrincipal = principal;
				if (System.Web.HttpContext.Current != null)
				{
					System.Web.HttpContext.Current.User = principal;
				}

				operationContext.IncomingMessageProperties["Principal"] = principal;
				// The caller name is read back from Thread.CurrentPrincipal, so this log reflects
				// the assignment made just above.
				this._log.TraceMsg("ObviNexServiceAuthorizationManager.HandleObviNexServiceKey[{0}]: Checked CC Auth header >>>>> for uri: '{1}', caller: '{2}', instanceId: '{3}'", headers.Action, uri, Thread.CurrentPrincipal.Identity.Name, string.IsNullOrEmpty(instanceId) ? "**not-available**" : instanceId);

				return true;
			}
			catch (Exception e)
			{
				var channel = operationContext.GetCallbackChannel<IContextChannel>();
				// Failures on the useFmaTrust path are logged as warnings, since the fallback
				// still gets a chance to authorize; failures on the other path are logged as
				// errors.
				if (useFmaTrust)
				{
					this._log.TraceWarning("ObviNexServiceAuthorizationManager.HandleObviNexServiceKey[{0}]: Channel local Address:'{1}', SignedUrl: '{2}', HostName: '{3}', Unexpected Exception: {4}", headers.Action, channel.LocalAddress.Uri, signedUrl, this._hostName, e);
				}
				else
				{
					this._log.TraceErr("ObviNexServiceAuthorizationManager.HandleObviNexServiceKey[{0}]: Channel local Address:'{1}', SignedUrl: '{2}', HostName: '{3}', Unexpected Exception: {4}", headers.Action, channel.LocalAddress.Uri, signedUrl, this._hostName, e);
				}

				// Rethrown so that the fallback policy, or the catch in CheckAccessCoreAsync,
				// decides the outcome.
				throw;
			}
		}

        /// <summary>
        /// Apply XForwarded Headers on Rebasing and remember rebased uri
        /// </summary>
        /// <param name="operationContext">Current Operation context</param>
        /// <param name="hostName">Host name of the broker from config</param>
        /// <returns></returns>
        private static (UriBuilder, bool hasXforwardedProto, bool hasXforwardedHost, bool hasXforwardedPort) ApplyXForwardedHeaders(OperationContext operationContext, string hostName, ushort? hostPort, IReadOnlyDictionary<ushort, ushort> hostMappedPorts)
        {
            var channel = operationContext.GetCallbackChannel<IContextChannel>();
            // Starts from the listener's own address, keeping its path, then overrides scheme,
            // host and port.
            var uriBuilder = new UriBuilder(channel.LocalAddress.Uri);
            string scheme = null, forwardedHost = null, forwardedPort = null;

            // Forwarded headers are read from the HTTP request property, or otherwise from the
            // WebSocket context. If neither property exists, all three stay null.
            if (operationContext.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out var messageProperty))
            {
                var request = (HttpRequestMessageProperty)messageProperty;
                scheme = request.Headers["X-Forwarded-Proto"];
                forwardedHost = request.Headers["X-Forwarded-Host"];
                forwardedPort = request.Headers["X-Forwarded-Port"];
            }
            else if (operationContext.IncomingMessageProperties.TryGetValue("WebSocketMessageProperty", out messageProperty))
            {
                var request = ((WebSocketMessageProperty)messageProperty).WebSocketContext;
                scheme = request.Headers["X-Forwarded-Proto"];
                forwardedHost = request.Headers["X-Forwarded-Host"];
                forwardedPort = request.Headers["X-Forwarded-Port"];
            }

            if (scheme != null)
            {
                uriBuilder.Scheme = scheme;
            }

            // The host is always replaced, either by X-Forwarded-Host or by the configured or
            // DNS-derived host name.
            uriBuilder.Host = forwardedHost ?? hostName;

            // Port precedence: X-Forwarded-Port, then the mapped local port, then hostPort. With
            // local port 8080, no forwarded port and a map of 8080 to 443, the result is 443.
            if (forwardedPort != null)
            {
                // A non-numeric X-Forwarded-Port throws here; the caller catches it and denies
                // access.
                uriBuilder.Port = int.Parse(forwardedPort, CultureInfo.InvariantCulture);
            }
            else if (hostMappedPorts?.ContainsKey((ushort)uriBuilder.Port) == true)
            {
                uriBuilder.Port = hostMappedPorts[(ushort)uriBuilder.Port];
            }
            else if (hostPort != null)
            {
                uriBuilder.Port = hostPort.Value;
            }

            // The flags report non-empty headers, so an empty header value still overrides the
            // host but is logged as absent.
            return (uriBuilder, !string.IsNullOrEmpty(scheme), !string.IsNullOrEmpty(forwardedHost), !string.IsNullOrEmpty(forwardedPort));
        }
    }
}
