/*
 * Wraps one CCAuth control-plane handle: the static BuildWrapper turns a CwcControlPlaneSettings
 * into CCAuthHandleOptions and a new handle, and each public method forwards straight to that
 * handle. Library log messages come back through a delegating logger callback, which maps the
 * library's LoggingLevel onto a Microsoft.Extensions.Logging logger using two static lookup
 * tables. The two static tables and one HttpClientHandler are shared by every wrapper in the
 * process. Disposing the wrapper disposes the handle once, guarded by a flag.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Interop;
using Obrotro.CloudServices.Security.CCAuth.Logging;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.Xaxd.Authentication.Core;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    /// <summary>
    /// An object that represents a single CCAuth control plane
    /// </summary>
    public sealed class CCAuthHandleWrapper : ICCAuthHandleWrapper
    {
        /// <summary>
        /// The wrapped handle; every policy, access-check and identity-validation method of this
        /// class delegates to it unchanged, and Dispose releases it.
        /// </summary>
        private readonly CCAuthHandle _handle;
        /// <summary>
        /// Set once the handle has been released, so that later Dispose calls do nothing.
        /// </summary>
        private volatile bool _disposed;

        /// <see cref="CCAuthHandle.GetRequiredPolicy(Obrotro.CloudServices.Security.CCAuth.AccessPolicy,string)"/>
        public AccessPolicy GetRequiredPolicy(AccessPolicy accessPolicy, string customerId) => _handle.GetRequiredPolicy(accessPolicy, customerId);

        /// <see cref="CCAuthHandle.GetRequiredPolicy(Obrotro.CloudServices.Security.CCAuth.AccessPolicy,string,string,string)"/>
        public AccessPolicy GetRequiredPolicy(AccessPolicy accessPolicy, string customerId, string serviceName, string serviceProfile) => _handle.GetRequiredPolicy(accessPolicy, customerId, serviceName, serviceProfile);

        /// <see cref="CCAuthHandle.CheckAccess(Obrotro.CloudServices.Security.CCAuth.AccessPolicy,Obrotro.CloudServices.Security.CCAuth.AccessQueryContext)"/>
        public bool CheckAccess(AccessPolicy accessPolicy, AccessQueryContext context) => _handle.CheckAccess(accessPolicy, context);

        /// <see cref="CCAuthHandle.CheckAccessAsync(System.Collections.Generic.IList{Obrotro.CloudServices.Security.CCAuth.AccessPolicy},Obrotro.CloudServices.Security.CCAuth.AccessQueryContext,System.Threading.CancellationToken)"/>
        public Task<bool> CheckAccessAsync(IList<AccessPolicy> requiredPolicies, AccessQueryContext context, CancellationToken token = default) => _handle.CheckAccessAsync(requiredPolicies, context, token);

        /// <see cref="CCAuthHandle.CheckAccessAsync(Obrotro.CloudServices.Security.CCAuth.AccessPolicy,Obrotro.CloudServices.Security.CCAuth.AccessQueryContext,System.Threading.CancellationToken)"/>
        public Task<bool> CheckAccessAsync(AccessPolicy requiredPolicy, AccessQueryContext context, CancellationToken token = default) => _handle.CheckAccessAsync(requiredPolicy, context, token);

        /// <see cref="CCAuthHandle.ValidateIdentityAsync(string,Obrotro.CloudServices.Security.CCAuth.IdentityValidationContext,System.Threading.CancellationToken)"/>
        public Task<IIdentityValidationResult> ValidateIdentityAsync(string authorizationHeader, IdentityValidationContext validationContext, CancellationToken token = default) => _handle.ValidateIdentityAsync(authorizationHeader, validationContext, token);

        /// <see cref="CCAuthHandle.ValidateIdentityAsync(string,Obrotro.CloudServices.Security.CCAuth.Net.RequestMessage,Obrotro.CloudServices.Security.CCAuth.IdentityValidationContext,System.Threading.CancellationToken)"/>
        public Task<IIdentityValidationResult> ValidateIdentityAsync(string authorizationHeader, RequestMessage requestMessage, IdentityValidationContext validationContext, CancellationToken token = default) => _handle.ValidateIdentityAsync(authorizationHeader, requestMessage, validationContext, token);

        /// <param name="handle">The CCAuthHandle to wrap</param>
        public CCAuthHandleWrapper(CCAuthHandle handle)
        {
            // A null handle is rejected here, so every forwarding method can use _handle without
            // checking it.
            _handle = handle ?? throw new ArgumentNullException(nameof(handle));
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Runs the shared disposal path, which disposes the handle and sets the flag.
            Dispose(true);
            // Tells the runtime that this object needs no finalization once disposal has run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Maps each library level to the matching ILogger extension call; Verbose maps to a no-op,
        /// so verbose messages are dropped even if the LogLevels check passed.
        /// </summary>
        private static readonly Dictionary<LoggingLevel, Action<ILogger, string>> LogFunctions = new()
        {
            {LoggingLevel.Debug, (l, s) => l.LogDebug(s)},
            {LoggingLevel.Warning, (l, s) => l.LogWarning(s)},
            {LoggingLevel.Error, (l, s) => l.LogError(s)},
            {LoggingLevel.Info, (l, s) => l.LogInformation(s)},
            {LoggingLevel.Verbose, (_, _) => { }},
        };

        /// <summary>
        /// Feeds the IsEnabled check in the logging callback; Verbose maps to LogLevel.None, which
        /// a logger does not report as enabled. A level missing from either table would throw
        /// KeyNotFoundException inside the callback.
        /// </summary>
        private static readonly Dictionary<LoggingLevel, Microsoft.Extensions.Logging.LogLevel> LogLevels = new()
        {
            {LoggingLevel.Debug, Microsoft.Extensions.Logging.LogLevel.Debug},
            {LoggingLevel.Warning, Microsoft.Extensions.Logging.LogLevel.Warning},
            {LoggingLevel.Error, Microsoft.Extensions.Logging.LogLevel.Error},
            {LoggingLevel.Info, Microsoft.Extensions.Logging.LogLevel.Information},
            {LoggingLevel.Verbose, Microsoft.Extensions.Logging.LogLevel.None},
        };

        /// <summary>
        /// One handler shared by every wrapper built without a custom message handler, so those
        /// handles reuse a single connection pool.
        /// </summary>
        private static readonly HttpMessageHandler SharedMessageHandler = new HttpClientHandler();

        /// <summary>
        /// Builds a wrapped CCAuthHandle object around the given parameters
        /// </summary>
        /// <param name="controlPlaneSettings">The control plane settings for this CCAuthHandle</param>
        /// <param name="messageHandler">A custom http message handler, or null</param>
        /// <param name="disposeHandler">Whether to dispose the given handler when the handle is disposed</param>
        /// <param name="logger">A logger for internal logs and certain exceptions</param>
        /// <returns>A new CCAuthHandleWrapper if options were successfully validated</returns>
        public static ICCAuthHandleWrapper BuildWrapper(CwcControlPlaneSettings controlPlaneSettings, HttpMessageHandler messageHandler, bool disposeHandler, ILogger logger)
        {
            // RequestTimeout is cast from TotalSeconds and truncated, so 2.9 seconds becomes 2.
            // The "[customer]" placeholder is stripped from the URI template. A null settings
            // object or null UriTemplate throws here. The logging callback checks for a null
            // logger, so building with no logger still works.
            var options = new CCAuthHandleOptions
            {
                ConfigurationOptions = new CCAuthOptions
                {
                    NativeLibrary = NativeLibrary.None,
                    RefreshPublicKeysOnFailure = true,
                    RefreshCacheAsynchronously = controlPlaneSettings.RefreshCacheAsynchronously,
                    RequestTimeout = (int)controlPlaneSettings.RequestTimeout.TotalSeconds,
                    CircuitBreakerRequirement = new CircuitBreakerRequirement
                    {
                        FailureThreshold = controlPlaneSettings.CircuitBreakerFailureThreshold,
                        SuccessThreshold = controlPlaneSettings.CircuitBreakerSuccessThreshold,
                        ResetTimeout = controlPlaneSettings.CircuitBreakerResetTimeout,
                    },
                    RouteTemplate = controlPlaneSettings.UriTemplate.Replace("[customer]", string.Empty),
                    ServiceName = controlPlaneSettings.ServiceName,
                },
                Logger = DelegatingLogger.Wrap((level, msg) =>
                {
                    // only dispatch messages when the given logger is enabled for the given level
                    if (logger != null && logger.IsEnabled(LogLevels[level]))
                        LogFunctions[level](logger, msg);
                }),
                LoggingLevel = LoggingLevel.Error,
            };

            // A signer is set only when a service key is present; with a null or empty key the
            // options carry no signer.
            if (!string.IsNullOrEmpty(controlPlaneSettings.ServiceKey))
            {
                // Builds an RSA signer from the configured key string, with native crypto turned
                // off to match NativeLibrary.None above.
                options.Signer = new RSASigner(controlPlaneSettings.ServiceKey, NativeLibrary.None);
                // Makes the handle responsible for disposing the signer it was given.
                options.DisposeSigner = true;
            }

            // A caller-supplied handler is wrapped as given, and the caller's disposeHandler flag
            // decides whether it is disposed along with the request handler.
            if (messageHandler != null)
            {
                options.RequestHandler = new HttpRequestHandler(messageHandler, disposeHandler);
                // The handle disposes the HttpRequestHandler wrapper itself; the wrapped
                // HttpMessageHandler follows the flag passed on the line above.
                options.DisposeRequestHandler = true;
            }
            else
            {
                // Passes false as the dispose flag, so disposing one handle leaves the shared
                // handler open for every other handle that uses it.
                options.RequestHandler = new HttpRequestHandler(SharedMessageHandler, false);
                options.DisposeRequestHandler = true;
            }

            // Written through the caller's logger directly, not through the delegating logger, so
            // it does not depend on the library's LoggingLevel.
            logger?.LogDebug("Created handle for control plane {id}", controlPlaneSettings.Id);

            // The wrapper takes ownership of the new handle and disposes it when the wrapper
            // itself is disposed.
            return new CCAuthHandleWrapper(new CCAuthHandle(options));
        }

        private void Dispose(bool disposing)
        {
            // A second call returns here, so the handle is never disposed twice.
            if(_disposed)
                return;

            // The handle is a managed object, so it is released only when disposing is true, which
            // is the case when this is called from the public Dispose.
            if (disposing)
                _handle.Dispose();

            // Set on both paths, so any later call stops at the early return.
            _disposed = true;
        }
    }
}
