/*
 * Turns a service base URL into a ClientConfiguration subtype whose request signer is chosen by
 * the runtime type of an authentication profile. The first overload resolves the profile from
 * AuthenticationProfileManager, using store "local" when none is named, and hands it to the second
 * overload, which builds the configuration.
 */
using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Signer.Client;

namespace Obrotro.Xaxd.Rest.Client.Core
{
    /// <summary>
    /// Builds a client configuration for a service URL whose signer comes from an authentication
    /// profile, given directly or looked up by store and profile name (anonymous access signs nothing).
    /// </summary>
    public static class ConfigurationHelper
    {
        public static T GetClientConfiguration<T>(this Uri url, string profileStore, string profile, bool useAnonymousAccess, ActivitySource telemetrySource, ILogger logger)
            where T : ClientConfiguration, new()
        {
            // With anonymous access no store is read, so the store and profile names may be null.
            var authProfile = useAnonymousAccess ? null : AuthenticationProfileManager.Instance.GetStore(profileStore ?? "local").GetProfile(profile);
            return url.GetClientConfiguration<T>(authProfile, useAnonymousAccess, telemetrySource, logger);
        }

        public static T GetClientConfiguration<T>(this Uri url, IAuthenticationProfile authProfile, bool useAnonymousAccess = false, ActivitySource telemetrySource = null, ILogger logger = null)
            where T : ClientConfiguration, new()
        {
            // The signer follows the profile's runtime type; a profile of any other type gets a
            // NullRequestSigner and signs nothing, and a null profile throws ArgumentNullException
            // unless anonymous access was asked for.
            return new T
            {
                BaseAddress = url ?? throw new ArgumentNullException(nameof(url)),
                ClientName = Process.GetCurrentProcess().ProcessName,
                Logger = logger,
                RequestSigner = useAnonymousAccess ? new NullRequestSigner() : authProfile switch
                {
                    ObviNexAuthenticationProfile p => new ObviNexRequestSigner(p),
                    AzureAdAuthenticationProfile p => new AzureAdRequestSigner(p),
                    BearerTokenAuthenticationProfile p => new BearerTokenRequestSigner(p),
                    StaticTokenAuthenticationProfile p => new StaticTokenRequestSigner(p),
                    null => throw new ArgumentNullException(nameof(authProfile)),
                    _ => new NullRequestSigner()
                }
            };
        }
    }
}
