/*
 * Authenticates Web API requests by running a fixed, ordered list of named providers taken from
 * the AuthenticationManager singleton, all inside one tracing activity. After every provider has
 * run, a request with no principal either gets the anonymous user or, when anonymous callers are
 * disallowed, an Unauthorized result. Cancellation and any other exception are recorded on the
 * activity and then rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Filters;
using Obrotro.Xaxd.Authentication.Models;
using Obrotro.Xaxd.DistributedTracing;

namespace Obrotro.Xaxd.Authentication.AspNet.Core
{
    public sealed class AuthenticateAttribute : FilterAttribute, IAuthenticationFilter
    {
        private static readonly ObrotroActivitySource AuthenticationActivitySource = new ObrotroActivitySource(typeof(AuthenticateAttribute));

        /// <summary>
        /// Names are kept in the given order. An empty list runs no provider, so the outcome then
        /// depends only on AllowAnonymousUser.
        /// </summary>
        private readonly IReadOnlyCollection<string> _providers;

        public AuthenticateAttribute(params string[] providers)
        {
            _providers = providers ?? throw new ArgumentNullException(nameof(providers));
        }

        /// <summary>
        /// Defaults to true, so unauthenticated callers get the anonymous principal unless this is
        /// switched off.
        /// </summary>
        public bool AllowAnonymousUser { get; set; } = true;

        public async Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            using var activity = AuthenticationActivitySource.StartActivity("Authentication");
            try
            {
                // The loop never stops early, so every listed provider runs even after one has set
                // Principal, and a later one can overwrite it.
                foreach (var providerName in _providers)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // The lookup happens on each request, so providers registered or removed after
                    // the attribute is built take effect. Names with no registration return null
                    // and are skipped.
                    var authProvider = AuthenticationManager.Instance.GetProvider(providerName);
                    if (authProvider != null)
                    {
                        await authProvider.AuthenticateAsync(context, cancellationToken).ConfigureAwait(false);
                    }
                }

                if (context.Principal == null)
                {
                    if (!AllowAnonymousUser)
                    {
                        activity?.SetStatus(ActivityStatusCode.Error, "Caller was not authenticated");
                        // The ??= keeps an error result that a provider already set, and only
                        // falls back to a bare 401 when none exists.
                        context.ErrorResult ??= new System.Web.Http.Results.StatusCodeResult(System.Net.HttpStatusCode.Unauthorized, context.Request);
                    }
                    else
                    {
                        context.Principal = CoreConstants.AnonymousUser;
                    }
                }

                // In the anonymous branch the principal is now set, so that case is tagged Ok too.
                // A rejected request skips this block and keeps its Error status.
                if (context.Principal != null)
                {
                    activity?.SetTag("authentication.identity", context.Principal?.Identity?.Name);
                    activity?.SetStatus(ActivityStatusCode.Ok, "Authenticated as: " + context.Principal?.Identity?.Name);
                }
            }
            catch (OperationCanceledException ex)
            {
                activity?.RecordException(ex, recordStackTrace: false, errorMessage: "Authentication failed: Operation cancelled");
                throw;
            }
            catch (Exception ex)
            {
                activity?.RecordException(ex, recordStackTrace: false, errorMessage: "Authentication failed: Unknown");
                throw;
            }
        }

        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken)
        {
            // No challenge headers are added to responses.
            return Task.CompletedTask;
        }
    }
}
