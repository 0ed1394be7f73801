using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using Obrotro.Xaxd.Authentication.Core;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    /// <summary>
    /// Manages the <see cref="ICCAuthHandleWrapper"/> by tenantId and ControlPlaneId (which contains information about the Customers Service).
    /// </summary>
    public sealed class MultiTenantObviNexAuthHandles : IMultiTenantObviNexAuthHandles, IDisposable
    {
        /// <summary>
        /// Null unless supplied; the same instance is handed to every wrapper built.
        /// </summary>
        private readonly HttpMessageHandler _messageHandler;

        private readonly ILogger<MultiTenantObviNexAuthHandles> _logger;

        /// <summary>
        /// Forwarded to every wrapper built, which receives it alongside the shared handler.
        /// </summary>
        private readonly bool _disposeHandler;

        // Dictionary of ICCAuthHandles that contains tuples of tenantId and ControlPlaneId.
        private readonly ConcurrentDictionary<(string, string), ICCAuthHandleWrapper> _ccAuthHandles = new ConcurrentDictionary<(string, string), ICCAuthHandleWrapper>(new EqualityComparer());

        private volatile bool _disposed;

        /// <summary>
        /// Public constructors pass no handler and set disposeHandler to true.
        /// </summary>
        public MultiTenantObviNexAuthHandles() : this(null, null, true)
        {
        }

        public MultiTenantObviNexAuthHandles(ILogger<MultiTenantObviNexAuthHandles> logger) : this(logger, null, true)
        {
        }

        /// <summary>
        /// DO NOT USE, ONLY USE FOR TESTS! Constructor to support testing HttpMessageHandlers;
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="messageHandler"></param>
        /// <param name="disposeHandler">Determine if the handler accepted should be disposed along with this instance. Should be false if the handler was accepted from another location.</param>
        public MultiTenantObviNexAuthHandles(ILogger<MultiTenantObviNexAuthHandles> logger, HttpMessageHandler messageHandler, bool disposeHandler)
        {
            _logger = logger;
            _messageHandler = messageHandler;  // DO NOT DISPOSE THIS
            _disposeHandler = disposeHandler;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Attempts to get an existing <see cref="ICCAuthHandleWrapper"/> given a tenantId and controlPlaneId
        /// </summary>
        /// <param name="tenantId">Obrotro Cloud tenantId</param>
        /// <param name="controlPlaneId">ControlPlaneId which contains information regarding the customer service api</param>
        /// <returns>null if no handle exists</returns>
        public ICCAuthHandleWrapper Get(string tenantId, string controlPlaneId)
        {
            return _ccAuthHandles.TryGetValue((tenantId, controlPlaneId), out var result) ? result : null;
        }

        /// <summary>
        /// Attempts to get or create an <see cref="ICCAuthHandleWrapper"/> given a tenantId and controlPlaneSettings
        /// </summary>
        /// <param name="tenantId">Obrotro Cloud tenantId</param>
        /// <param name="controlPlaneSettings">controlPlaneSettings which contains information regarding the customer service api</param>
        /// <returns>CCAuthHandleWrapper that represents the CommonApi for the controlPlaneSettings given</returns>
        public ICCAuthHandleWrapper Get(string tenantId, CwcControlPlaneSettings controlPlaneSettings)
        {
            // Checking first lets the common hit path skip the closure that captures
            // controlPlaneSettings for GetOrAdd.
            if (_ccAuthHandles.TryGetValue((tenantId, controlPlaneSettings.Id), out var result))
            {
                return result;
            }

            // Under concurrent first requests for one key the factory can run on several threads,
            // but only one wrapper is stored and returned to all callers.
            return _ccAuthHandles.GetOrAdd((tenantId, controlPlaneSettings.Id),
                _ => CCAuthHandleWrapper.BuildWrapper(controlPlaneSettings, _messageHandler, _disposeHandler, _logger));
        }

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so each handle is disposed only once by this
            // instance.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Clean up managed resources.
                foreach (ICCAuthHandleWrapper handle in _ccAuthHandles.Values)
                    handle.Dispose();

                // After clearing, Get(tenantId, controlPlaneId) returns null rather than a
                // disposed handle.
                _ccAuthHandles.Clear();
            }

            _disposed = true;
        }

        private sealed class EqualityComparer : IEqualityComparer<(string, string)>
        {
            public bool Equals((string, string) lhs, (string, string) rhs)
            {
                // Both parts are compared ignoring case with the invariant culture, so ("TenantA",
                // "cp1") and ("tenanta", "CP1") share one handle.
                return StringComparer.InvariantCultureIgnoreCase.Equals(lhs.Item1, rhs.Item1) &&
                       StringComparer.InvariantCultureIgnoreCase.Equals(lhs.Item2, rhs.Item2);
            }

            public int GetHashCode((string, string) tuple)
            {
                // Hashes come from the same case-insensitive comparer as Equals, so keys that
                // compare equal always hash equal.
                return StringComparer.InvariantCultureIgnoreCase.GetHashCode(tuple.Item1) ^
                       StringComparer.InvariantCultureIgnoreCase.GetHashCode(tuple.Item2);
            }
        }
    }
}
