using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Threading.Tasks;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.Xaxd.Authentication.AspNetCore.ObviNex;
using Obrotro.Xaxd.Authentication.EvleVia;
using Obrotro.Xaxd.Authentication.Core;
using Obrotro.Xaxd.Authentication.Models;
using Obrotro.Xaxd.DistributedTracing;
using Obrotro.Xaxd.Utils.Uri;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Authentication.AspNetCore.ObviNex
{
    public sealed class ObviNexAuthenticationHandler : IAuthenticationCoreHandler<CwcAuthOptions>
    {
        #region Fields
        private static readonly ObrotroActivitySource AuthenticationActivitySource = new ObrotroActivitySource(typeof(ObviNexAuthenticationHandler));
        private readonly IObviNexAuthHandles _obviNexAuthHandles;
        private static readonly AuthenticateResult AnonymousUser = AuthenticateResult.Success(
            new AuthenticationTicket(new ClaimsPrincipal(CoreConstants.AnonymousUser), CwcAuthOptions.Scheme));
        #endregion

        #region Constructors
        public ObviNexAuthenticationHandler(IObviNexAuthHandles obviNexAuthHandles)
        {
            _obviNexAuthHandles = obviNexAuthHandles ?? throw new ArgumentNullException(nameof(obviNexAuthHandles));
        }
        #endregion

        #region Methods
        /// <inheritdoc />
        public Task<AuthenticateResult> AuthenticateAsync(HttpRequest request, CwcAuthOptions options, ILogger logger)
        {
            // The activity is started before argument checks, so a trace span exists even for
            // calls that throw.
            using var activity = AuthenticationActivitySource.StartActivity("ObviNexAuthentication", ActivityKind.Internal);

            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            // When disabled, NoResult lets other schemes decide, and the options are never read
            // further.
            if (!options.Enabled)
            {
                activity?.SetTag("obvinex.skipped", true);
                return Task.FromResult(AuthenticateResult.NoResult());
            }

            // Hold for later use, in case of unexpected exception
            string originalUri = request.GetEncodedUrl();
            try
            {
                // Retrieve the CWSAuth header from the request, which are delimited by a comma
                string[] cwsTokens = request.Headers["Authorization"].ToString().Split(',');
                // Parts are not trimmed, so in "Bearer x, CWSAuth y" the second part starts with a
                // space and does not match. The first matching part is used with the parts after it,
                // the fields of the same header ("CWSAuth service=S, instance=I, signature=B").
                string cwsToken = string.Join(",", cwsTokens.SkipWhile(x => !x.StartsWith(CwcAuthOptions.Scheme, StringComparison.OrdinalIgnoreCase)));
                // Split never returns an empty array, so this test is true only when the header is
                // missing or begins with a comma. A missing header yields a single empty element
                // and the anonymous user, not NoResult.
                if (cwsTokens.Length == 0 || String.IsNullOrEmpty(cwsTokens[0]))
                {
                    // None of the CWSAuth are attached in the request
                    activity?.SetTag("obvinex.skipped", true);
                    return Task.FromResult(AnonymousUser);
                }

                // Reached when a header is present but none of its comma-separated parts starts
                // with the scheme name, for example "Bearer abc". The request is then left for
                // other handlers. The StartsWith test repeats the test used by SkipWhile.
                if (String.IsNullOrEmpty(cwsToken) || !cwsToken.StartsWith(CwcAuthOptions.Scheme, StringComparison.OrdinalIgnoreCase))
                {
                    // The CWSAuth header is not in the request
                    activity?.SetTag("obvinex.skipped", true);
                    return Task.FromResult(AuthenticateResult.NoResult());
                }

                // Constructs the Uri that was used to sign the request by the sender. This is potentially different from the
                // received Uri when requests pass through a proxy, load balancers, or Azure API gateway, with addded extra headers
                // that are not part of the original signed Uri.
                string signedUri = request.Headers.ConstructUri(request.GetUri(), true);
                activity?.SetTag("obvinex.original_uri", request.GetDisplayUrl());
                activity?.SetTag("obvinex.target_uri", signedUri);

                // Which control plane applies is chosen from the request headers, so the same
                // handler can serve several planes. The same settings then select the auth handle
                // and the customer ID rules.
                CwcControlPlaneSettings controlPlaneSettings = CwcSettings.GetControlPlaneSettings(options.CwcSettings, request.Headers.ToHttpHeaders());

                // Determines the customerId in different ways, depending on their availability in the given HTTP request
                (string customerId, bool isRootDomainUser) = GetCustomerId(request, controlPlaneSettings);

                // One handle is fetched per control plane settings object, so validation runs
                // against the plane chosen above.
                var ccAuthHandle = _obviNexAuthHandles.Get(controlPlaneSettings);
                // Context that describes the authentication attempt specified in the authorization header
                var context = new IdentityValidationContext
                {
                    CustomerId = isRootDomainUser ? "root" : customerId,
                    SkipServiceProfileValidation = controlPlaneSettings.SkipServiceProfileValidation,
                    UserMode = UserMode.FullUserMode,
                    FetchUserClaims = controlPlaneSettings.FetchUserClaims,
                    FetchUserGroups = controlPlaneSettings.FetchUserGroups,
                    FetchDirectoryClaims = controlPlaneSettings.FetchDirectoryClaims,
                    AllowCustomAdministrators = controlPlaneSettings.AllowCustomAdministrators,
                    FetchAdminClaims = controlPlaneSettings.FetchAdminClaims
                };

                // Describes the HTTP request currently being validated.
                var requestMessage = new RequestMessage
                {
                    Method = Enum.Parse<RequestMethod>(request.Method, true),
                    Uri = signedUri.ToString()
                };

                // The returned task is not awaited here, so the finally block disposes
                // requestMessage only once ValidateSigningAsync has completed.
                Task<AuthenticateResult> validation = null;
                try
                {
                    logger.LogDebug("Validating incoming request {uri}", signedUri);

                    // Uses CC Auth core to process and validate the identity
                    validation = ValidateSigningAsync(signedUri, requestMessage, cwsToken, context,
                        controlPlaneSettings, customerId, logger, ccAuthHandle, activity);
                    return validation;
                }
                finally
                {
                    if (validation == null)
                        requestMessage?.Dispose();
                    else
                        validation.ContinueWith(_ => requestMessage?.Dispose(), TaskScheduler.Default);
                }
            }
            catch (Exception e)
            {
                // Exceptions raised before the first await inside ValidateSigningAsync end up in
                // that method's own catch. This block handles failures in header parsing, URI
                // construction, settings lookup, customer lookup and Enum.Parse of the method.
                activity?.RecordException(e,message:$"Authentication failed: {e.GetType().Name}");
                logger.LogError(e, "HandleAuthenticateAsync: Encountered an unexpected exception in the CC authentication middle-ware, for {uri}", originalUri);
                
                // The failure is returned as a Fail result rather than rethrown, so the pipeline
                // still gets a result.
                return Task.FromResult(AuthenticateResult.Fail(e.Message));
            }
        }
        #endregion

        #region Methods - Helper methods

        /// <summary>
        /// Using the given <see cref="HttpRequest"/> object, retrieves the Customer ID in various ways.
        /// The Customer ID is included either in the request's routing info (the "customerId" Route segment)
        /// or the HTTP header "X-XD-CustomerId" header, for legacy reason. 
        /// If not, returns the root-domain customer ID, to which request will be treated as having made by the root domain user.
        /// </summary>
        /// <param name="request">The HTTP request object to </param>
        /// <param name="controlPlaneSettings"></param>
        /// <returns>The customer ID in written in per service control plane settings, if there is no customer ID specified.
        /// The customer ID that is used to sign and authenticate the user.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static (string customerId, bool isRootDomainUser) GetCustomerId(HttpRequest request,
            CwcControlPlaneSettings controlPlaneSettings)
        {
            // The header is checked before route data, so it wins when both are present. A header
            // value equal to the service name maps to "root" but is not flagged as a root-domain
            // user. Only an absent customer ID sets that flag.
            if (request.Headers.TryGetValue("X-XD-CustomerId", out var customerIdHeader))
            {
                // Casting StringValues to string joins repeated header values with commas, so a
                // duplicated header never equals the service name.
                if (!((string)customerIdHeader).Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase))
                {
                    return (customerId: customerIdHeader, isRootDomainUser: false);
                }

                return (customerId: "root", isRootDomainUser: false);
            }

            // See if there is any custom attribute attached to the matching endpoint, which defines what Route Segment
            // it uses to identify a "customerId" segment in the request.
            CustomerIdRouteNameAttribute customerIdAttribute = request.HttpContext.Features.Get<IEndpointFeature>()?.Endpoint
                                            ?.Metadata.GetMetadata<CustomerIdRouteNameAttribute>();
            if (customerIdAttribute != null)
            {
                string customerIdSegment = customerIdAttribute.CustomerIdRouteSegment;
                var routeData = request.HttpContext.GetRouteData();

                // The route value must be a non-empty string. Any other type or an empty value
                // falls through to the root-domain result.
                if (routeData.Values.ContainsKey(customerIdSegment))
                {
                    string customerId = routeData.Values[customerIdSegment] as string;
                    if (!String.IsNullOrEmpty(customerId))
                    {
                        if (!customerId.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase))
                        {
                            return (customerId, false);
                        }
                        return (customerId: "root", isRootDomainUser: false);
                    }
                }
            }

            // No customer ID in the request, takes this request as an authenticated request from the root-domain customer.
            return (customerId: "root", isRootDomainUser: true);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static async Task<AuthenticateResult> ValidateSigningAsync(string signedUri,
            RequestMessage request, string authorizationHeader, IdentityValidationContext context,
            CwcControlPlaneSettings controlPlaneSettings, string customerId, ILogger logger, 
            ICCAuthHandleWrapper ccAuthHandle, Activity? activity)
        {
            try
            {
                // Validates the CWSAuth header
                IIdentityValidationResult result = await ccAuthHandle.ValidateIdentityAsync(authorizationHeader, request,
                    context).ConfigureAwait(false);

                // A non-success code is wrapped as UnauthorizedAccessException, so callers see the
                // code as the failure message.
                if (!result.IsSuccessAuthorizationCode)
                {
                    activity?.SetObrotroStatusError($"Authentication failed: {result.AuthorizationCode}");
                    return AuthenticateResult.Fail(new UnauthorizedAccessException(result.AuthorizationCode.ToString()));
                }

                var principal = await result
                    .ProcessValidatedRequestAsync(controlPlaneSettings, customerId).ConfigureAwait(false);

                activity?.SetStatus(ActivityStatusCode.Ok,$"Authenticated as: {principal?.Identity?.Name}");
                
                // The principal from ProcessValidatedRequestAsync is wrapped in a new
                // ClaimsPrincipal under the CWSAuth scheme.
                return AuthenticateResult.Success(
                    new AuthenticationTicket(new ClaimsPrincipal(principal), CwcAuthOptions.Scheme));
            }
            catch (Exception e)
            {
                string errorString = "Failed to validate signing for {method} {signedUri}, Original HTTP request URI: {requestUri}";
                activity?.RecordException(e,message:$"Authentication failed: {e.GetType().Name}");
                // Three placeholders map in order to method, signed URI and request URI.
                logger.LogError(e, errorString, request.Method, signedUri, request.Uri);
                return AuthenticateResult.Fail(e.Message);
            }
        }
        #endregion
    }
}
