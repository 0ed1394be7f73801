/*
 * Authenticates Web API requests that carry a CWSAuth authorization entry. It finds the token,
 * resolves the request's tenant, loads that tenant's settings, derives the control-plane settings,
 * and picks the customer. It then validates the token through the tenant's auth handle and sets
 * the principal from the result. Each failure sets a 401 ErrorResult and stops. A request with no
 * token is left untouched.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Filters;
using System.Web.Http.Results;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.Xaxd.Authentication.Core;
using Obrotro.Xaxd.Authentication.EvleVia;
using Obrotro.Xaxd.Tenancy.Interfaces;
using Obrotro.Xaxd.Utils.Uri;

namespace Obrotro.Xaxd.Authentication.AspNet.ObviNex
{
    /// <summary>
    /// Web API authentication provider for the CWSAuth scheme with one set of CWC settings per tenant
    /// (virtual site): the tenant id comes from the request's ITenantIdentifierFromRequest, its settings
    /// from the getter, and the CWSAuth header is validated with that tenant's auth handle. Requests
    /// without a CWSAuth header are left to the other providers.
    /// </summary>
    public sealed class ObviNexAuthenticationFilter : IAuthenticationFilter
    {
        /// <summary>
        /// Matched case-insensitively at the start of a comma-separated piece of the Authorization
        /// header; the matched piece, scheme name included, is passed whole to validation.
        /// </summary>
        private const string Scheme = "CWSAuth";
        private readonly IMultiTenantObviNexAuthHandles _authHandles;
        private readonly Func<string, CwcSettings> _getSettings;

        public ObviNexAuthenticationFilter(IMultiTenantObviNexAuthHandles authHandles, Func<string, CwcSettings> getSettings)
        {
            // Both dependencies are required, and a null argument throws at construction rather
            // than on the first request.
            _authHandles = authHandles ?? throw new ArgumentNullException(nameof(authHandles));
            _getSettings = getSettings ?? throw new ArgumentNullException(nameof(getSettings));
        }

        public bool AllowMultiple => false;

        public async Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            HttpRequestMessage request = context.Request;
            string cwsToken = request.Headers.Authorization?.ToString().Split(',')
                .FirstOrDefault(x => x.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(cwsToken))
            {
                // No principal and no error result are set here, so other authentication filters
                // decide this request.
                return;
            }

            // The tenant identifier is resolved from the configuration's dependency resolver on
            // each request. If no such service is registered, the tenant id is null, which leads
            // to a 401 below.
            var tenancy = context.ActionContext.ControllerContext.Configuration.DependencyResolver
                .GetService(typeof(ITenantIdentifierFromRequest<HttpRequestMessage>)) as ITenantIdentifierFromRequest<HttpRequestMessage>;
            string tenantId = tenancy?.GetTenantId(request);
            // The settings getter is only called with a non-empty tenant id. A null result means
            // an unknown tenant.
            CwcSettings settings = string.IsNullOrEmpty(tenantId) ? null : _getSettings(tenantId);
            if (settings == null || !settings.Enabled)
            {
                context.ErrorResult = new StatusCodeResult(HttpStatusCode.Unauthorized, request);
                return;
            }

            // Control-plane settings come from the tenant's settings combined with the request
            // headers. They drive the customer choice, the validation flags and the handle lookup.
            CwcControlPlaneSettings controlPlaneSettings = CwcSettings.GetControlPlaneSettings(settings, request.Headers);
            string customerId = request.Headers.TryGetValues("X-XD-CustomerId", out var values) ? values.First() : null;
            // Only the header's first value is used. A missing value, or one equal to the
            // control-plane service name in any case, selects the "root" customer.
            if (string.IsNullOrEmpty(customerId) || customerId.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase))
            {
                customerId = "root";
            }

            var validationContext = new IdentityValidationContext
            {
                CustomerId = customerId,
                SkipServiceProfileValidation = controlPlaneSettings.SkipServiceProfileValidation,
                UserMode = UserMode.FullUserMode,
                FetchUserClaims = controlPlaneSettings.FetchUserClaims,
                FetchUserGroups = controlPlaneSettings.FetchUserGroups,
                FetchDirectoryClaims = controlPlaneSettings.FetchDirectoryClaims,
                AllowCustomAdministrators = controlPlaneSettings.AllowCustomAdministrators,
                FetchAdminClaims = controlPlaneSettings.FetchAdminClaims
            };
            // The method name is parsed case-insensitively into RequestMethod, and a name the enum
            // lacks makes Enum.Parse throw. The message is disposed when the method returns.
            using var requestMessage = new RequestMessage
            {
                Method = Enum.Parse<RequestMethod>(request.Method.Method, true),
                Uri = request.ConstructUri()
            };

            // The auth handle is looked up by tenant and control-plane settings, so tenants with
            // different settings validate through different handles.
            IIdentityValidationResult result = await _authHandles.Get(tenantId, controlPlaneSettings)
                .ValidateIdentityAsync(cwsToken, requestMessage, validationContext).ConfigureAwait(false);
            if (!result.IsSuccessAuthorizationCode)
            {
                context.ErrorResult = new StatusCodeResult(HttpStatusCode.Unauthorized, request);
                return;
            }

            // Reached only on success. The processed result, built with the same settings and
            // customer, becomes the request's principal.
            context.Principal = new ClaimsPrincipal(await result.ProcessValidatedRequestAsync(controlPlaneSettings, customerId).ConfigureAwait(false));
        }

        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken)
        {
            // No challenge is added; failures are reported only through ErrorResult.
            return Task.CompletedTask;
        }
    }
}
