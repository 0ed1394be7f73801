using System;
using System.Collections.Concurrent;
using System.Net.Http;
using Obrotro.Xaxd.Authentication.Core;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    /// <summary>
    /// Manages sets of CCAuthHandle objects for multiple control planes
    /// </summary>
    public sealed class ObviNexAuthHandles : IObviNexAuthHandles
    {
        private readonly HttpMessageHandler _messageHandler;
        private readonly ILogger<ObviNexAuthHandles> _logger;
        private readonly bool _disposeHandler;
        /// <summary>
        /// Keys ignore case, so "CP1" and "cp1" resolve to the same handle.
        /// </summary>
        private readonly ConcurrentDictionary<string, ICCAuthHandleWrapper> _ccAuthHandles = new(StringComparer.OrdinalIgnoreCase);
        private volatile bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObviNexAuthHandles"/> class.
        /// </summary>
        /// <param name="logger">Required logger for logging internal logs and important exceptions</param>
        public ObviNexAuthHandles(ILogger<ObviNexAuthHandles> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            // With no custom handler, every wrapper uses the shared static handler, and the
            // dispose flag is never read when building it.
            _messageHandler = null;
            _disposeHandler = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObviNexAuthHandles"/> class.
        /// </summary>
        /// <param name="logger">Required logger for logging internal logs and important exceptions</param>
        /// <param name="messageHandler">The custom message handler (e. g. HttpClientHandler) to be used in <see cref="HttpRequestHandler"/>.</param>
        /// <param name="disposeHandler">Whether to dispose the specified message handler.</param>
        public ObviNexAuthHandles(ILogger<ObviNexAuthHandles> logger, HttpMessageHandler messageHandler, bool disposeHandler)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            // The same handler instance, with the same dispose flag, is given to every handle this
            // instance builds.
            _messageHandler = messageHandler;
            _disposeHandler = disposeHandler;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public ICCAuthHandleWrapper Get(string controlPlaneId)
            => _ccAuthHandles.TryGetValue(controlPlaneId, out var value) ? value : null;

        /// <inheritdoc />
        public ICCAuthHandleWrapper Get(CwcControlPlaneSettings controlPlaneSettings) =>
            _ccAuthHandles.TryGetValue(controlPlaneSettings.Id, out var value)
                ? value
                : _ccAuthHandles.GetOrAdd(
                    controlPlaneSettings.Id,
                    _ => CCAuthHandleWrapper.BuildWrapper(
                        controlPlaneSettings,
                        _messageHandler,
                        _disposeHandler,
                        _logger));

        /// <summary>
        /// Dispose core
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Repeated calls return here, so each handle is disposed at most once by this
            // instance.
            if (_disposed)
                return;

            if (disposing)
            {
                // Each handle is disposed before the map is cleared, so after disposal Get(string)
                // returns null for every id.
                foreach (var cPHandle in _ccAuthHandles.Values)
                    cPHandle.Dispose();
                _ccAuthHandles.Clear();
            }
            _disposed = true;
        }
    }
}
