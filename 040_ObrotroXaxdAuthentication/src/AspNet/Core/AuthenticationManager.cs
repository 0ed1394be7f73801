/*
 * Process-wide registry of authentication filters keyed by name, exposed through a lazily created
 * singleton. Registering under an existing name replaces the earlier filter. The default provider
 * is looked up once, when it is set, so later registry changes do not update it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Web.Http.Filters;
using Obrotro.Xaxd.Authentication.Interfaces;

namespace Obrotro.Xaxd.Authentication.AspNet.Core
{
    public sealed class AuthenticationManager : IAuthenticationManager
    {
        /// <summary>
        /// Names compare ordinal and case-insensitive, so "Basic" and "basic" share one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, IAuthenticationFilter> _authProviders = new(StringComparer.OrdinalIgnoreCase);
        private IAuthenticationFilter _defaultAuthProvider;

        private static readonly Lazy<AuthenticationManager> Lazy = new(() => new AuthenticationManager());

        private AuthenticationManager()
        {
        }

        public static AuthenticationManager Instance => Lazy.Value;

        public void AddProvider(string name, IAuthenticationFilter provider)
        {
            _authProviders[name] = provider ?? throw new ArgumentNullException(nameof(provider), "No provider instance was provided");
        }

        public void AddProvider(IReadOnlyCollection<string> names, IAuthenticationFilter provider)
        {
            // A null provider throws on the first name, before anything is added. With an empty
            // name list nothing is checked and nothing throws.
            foreach (var name in names)
                _authProviders[name] = provider ?? throw new ArgumentNullException(nameof(provider), "No provider instance was provided");
        }

        public void Clear()
        {
            _authProviders.Clear();
        }

        public bool RemoveProvider(string name)
        {
            return _authProviders.TryRemove(name, out _);
        }

        public void SetDefaultProvider(string providerName)
        {
            // An unregistered name leaves the default null.
            _defaultAuthProvider = GetProvider(providerName);
        }

        public IAuthenticationFilter GetDefaultProvider()
        {
            return _defaultAuthProvider;
        }

        public IAuthenticationFilter GetProvider(string providerName)
        {
            // Returns null for unknown names rather than throwing, which lets
            // AuthenticateAttribute skip them.
            return _authProviders.TryGetValue(providerName, out var authProvider) ? authProvider : null;
        }
    }
}
