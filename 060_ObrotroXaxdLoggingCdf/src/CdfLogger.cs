using Obrotro.Diagnostics.Tracing;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;


namespace Obrotro.Xaxd.Logging.Cdf {


    /// <summary>
    /// This class is provided for use by modules (such as Obrotro.Server.Host) that merely need a way to configure logging and then
    /// remove the direct dependency on the logger.  This is not necessary or applicable when using ILoggerFactory and ILogger in
    /// generic ways, such as in new modules that don't change the underlying logger implementation or in unit tests.
    /// </summary>
    /// <remarks>
    /// For thread safety, the version and default logger configuration should be set as early as possible, and module loading code should
    /// ensure that the version and default logger configuration are set before loading logger consumers in a way that may be asynchronous.
    /// </remarks>
    public abstract class CdfLogger : ILogger {

        internal const string OriginalFormat = "{OriginalFormat}";
        private static int _loggerVersion = DefaultLoggerVersion;
        public const int DefaultLoggerVersion = 1;
        /// <summary>
        /// Indexed by (int)LogLevel: Trace and Debug map to Startup, Information to Informational,
        /// Warning to Warning, Error and Critical to Error, and None to the default category so it
        /// never matches the filter.
        /// </summary>
        internal static readonly TraceCategoryIds[] _categories = {
            TraceCategoryIds.Startup,
            TraceCategoryIds.Startup,
            TraceCategoryIds.Informational,
            TraceCategoryIds.Warning,
            TraceCategoryIds.Error,
            TraceCategoryIds.Error,
            default(TraceCategoryIds)
        };


        #region Logger Version Management


        internal abstract string Name { get; }


        internal abstract LogLevel LogLevel { get; set; }


        internal abstract IExternalScopeProvider ScopeProvider { get; set; }


        public abstract void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter);


        public abstract bool IsEnabled(LogLevel logLevel);


        public abstract IDisposable BeginScope<TState>(TState state);


        internal static void OnNewProvider(Type providerType) {

            // The version is read on each call, so changing LoggerVersion after loggers exist
            // leaves them on the implementation they were created with.
            if (_loggerVersion == 1)
                CdfLogger1.OnNewProvider(providerType);
            else
                CdfLogger2.OnNewProvider(providerType);
        }


        /// <summary>
        /// Picks the implementation from the version current at creation time; both receive the
        /// same arguments, so callers need not know which one they get.
        /// </summary>
        internal static CdfLogger CreateInstance(string name, LogLevel logLevel, IExternalScopeProvider scopeProvider, SettingGetter settingGetter) {

            if (_loggerVersion == 1)
                return new CdfLogger1(name, logLevel, scopeProvider, settingGetter);

            else
                return new CdfLogger2(name, logLevel, scopeProvider, settingGetter);
        }


        /// <summary>
        /// If set to 1, this LoggerFactory implementation and CdfLogger will use the original CdfLogger1 implementation that
        /// is well tested and robust.  If unable or beneficial to use CdfLogger1, CdfLogger2 will be used instead, and will
        /// be changed to be the default in the future after requisite testing.
        /// This returns the version number that was set, not necessarily the one being used, so always set this versus taking
        /// an educated guess as to what implementation is being used.
        /// In addition, if version 1 is not being used and you never will set it then set this to 2.
        /// This does not enable queueing.  See QueueingEnabled.
        /// </summary>
        public static int LoggerVersion {
            get {
                return _loggerVersion;
            }
            set {
                // Any value other than 1 selects version 2, so 0, 3 or -1 all mean CdfLogger2;
                // reading it back returns only 1 or 2.
                _loggerVersion = value == 1 ? 1 : 2;
            }
        }


        /// <summary>
        /// This property tells you whether queueing is enabled by default for CdfLogger2 based logger implementations (which you can
        /// check using LoggerVersion) but not CdfLogger1.  Although you can't set this, remember that QueuingEnabled may not be set to the default.
        /// </summary>
        public static bool DefaultQueueingEnabled {
            get {
                // Derived only from the version, not from QueueingEnabled, so it reports the
                // default even after queueing was switched off.
                return _loggerVersion != 1;
            }
        }


        /// <summary>
        /// CdfLogger2 based logger implementations (which you can check using LoggerVersion) defers writing of messages using a
        /// background thread.  When the queue is exceeding the buffer size, the logger will block callers.
        /// QueueingEnabled is always false for CdfLogger1 regardless of this setting, and setting it has no effect there.
        /// </summary>
        public static bool QueueingEnabled {
            get {
                // Under version 1 this is always false and the setter below is ignored, so setting
                // it before LoggerVersion has no effect if the version later becomes 2 only
                // through that order.
                return _loggerVersion != 1 ? CdfLogger2.QueueingEnabled : false;
            }
            set {
                if (_loggerVersion != 1)
                    CdfLogger2.QueueingEnabled = value;
            }
        }


        /// <summary>
        /// CdfLoggers defers writing of messages using a background thread.  When the queue is exceeding the buffer size, the logger
        /// will block callers until it subsides.  Be sure to call CdfLogger.QueueExit or CdfLogger.QueueWait as needed at the end of your program or webserver
        /// to ensure all log messages are written.
        /// This setting is used only for CdfLogger2 based loggers (which you can check using LoggerVersion).
        /// </summary>
        public static int QueueBufferSize {
            get {
                // Returns 0 under version 1, meaning no queue rather than an empty buffer.
                return _loggerVersion != 1 ? CdfLogger2.QueueBufferSize : 0;
            }
            set {
                if (_loggerVersion != 1)
                    CdfLogger2.QueueBufferSize = value;
            }
        }


        /// <summary>
        /// This will wait for all messages in the queue to be written, wait for the logger to shutdown, and stop shared logger processing.
        /// For Version1 logging, this does nothing.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// <para>Specifies the maximum amount of time to wait before returning.</para>
        /// <para>Use Timeout.Infinite to wait indefinitely.</para>
        /// </param>
        public static void QueueExit(int millisecondsTimeout) {
            // Must be called at program end under version 2 or queued messages may be lost; under
            // version 1 writes are synchronous so nothing is pending.
            if (_loggerVersion != 1)
                CdfLogger2.QueueExit(millisecondsTimeout);
        }


        /// <summary>
        /// This will wait for all messages in the queue to be written without stopping logger processing.
        /// For Version1 logging, this does nothing.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// <para>Specifies the maximum amount of time to wait before returning.</para>
        /// <para>Use Timeout.Infinite to wait indefinitely.</para>
        /// </param>        
        public static void QueueWait(int millisecondsTimeout) {
            if (_loggerVersion != 1)
                CdfLogger2.QueueWait(millisecondsTimeout);
        }


        /// <summary>
        /// These settings are plain static fields read on every Log call without locking, so change
        /// them before loggers are in use.
        /// </summary>
        internal static bool _includeScopes = DefaultIncludeScopes;
        public const bool DefaultIncludeScopes = true;
        /// <summary>
        /// If set to true, boundary messages (start and stop) using C# "using" statements on method Logger.BeginScope will be included with log messages.
        /// If changing this setting, change it as early as possible and before use.
        /// </summary>
        public static bool IncludeScopes {
            get {
                return _includeScopes;
            }
            set {
                _includeScopes = value;
            }
        }


        /// <summary>
        /// Null means no metadata; the array is read by index on each write, so replace it whole
        /// rather than editing it in place.
        /// </summary>
        internal static KeyValuePair<string, string>[] _metadata;
        /// <summary>
        /// If provided, this key-value pairs will be added as metadata to the Tc trace context for each write when the log message is processed by trace modules.
        /// Keys cannot conflict with existing properties specified in the Log call by the caller.
        /// This affects all CdfLogger implementations regardless of version.
        /// If changing this setting, change it as early as possible and before use.
        /// </summary>
        public static KeyValuePair<string, string>[] Metadata {
            get {
                return _metadata;
            }
            set {
                _metadata = value;
            }
        }


        internal static bool _parseNamedArgs = DefaultParseNamedArgs;
        public const bool DefaultParseNamedArgs = true;
        /// <summary>
        /// If set to true, logger {counter} style placeholders will be recognized and correlated with provided log arguments to create properties.  If changing this setting, change it as early as possible and before use.
        /// </summary>
        public static bool ParseNamedArgs {
            get {
                return _parseNamedArgs;
            }
            set {
                _parseNamedArgs = value;
            }
        }


        internal static bool _captureStructuredProps = DefaultCaptureStructuredProps;
        public const bool DefaultCaptureStructuredProps = true;
        /// <summary>
        /// If true provider-independent properties passed as arguments in log args or scopes will be captured.  If changing this setting, change it as early as possible and before use.
        /// </summary>
        public static bool CaptureStructuredProps {
            get {
                return _captureStructuredProps;
            }
            set {
                _captureStructuredProps = value;
            }
        }


        /// <summary>
        /// Null drops numeric-only keys, an empty string keeps them as they are, and a prefix such
        /// as "-" turns key "0" into "-0".
        /// </summary>
        internal static string _ordinalPlaceholderPropPrefix;
        /// <summary>
        /// This enables sample numbers such as {0} and {1} to be used as placeholders when no named args are in the template.  The prefix
        /// is added to the number to create the property key.  Be default, no prefix is used.  If you specify "-" as the prefix property
        /// keys would be "-0","-1","-2", etc.  If set to null, such variables will be ignored.  This is usually not needed.
        /// </summary>
        public static string OrdinalPlaceholderPropPrefix {
            get {
                return _ordinalPlaceholderPropPrefix;
            }
            set {
                _ordinalPlaceholderPropPrefix = value;
            }
        }


        #endregion


        #region Logger Methods


        protected CdfLogger() {}


        #endregion
    }


    /// <summary>
    /// Shared do-nothing scope returned when no scope provider is set, so callers can always
    /// dispose what BeginScope returns.
    /// </summary>
    internal sealed class NullScope : IDisposable {
        public static NullScope Instance { get; } = new NullScope();


        private NullScope() { }


        public void Dispose() { }
    }


    public class NullLogger<TCategoryName> : ILogger<TCategoryName> {


        public IDisposable BeginScope<TState>(TState state) {
            return NullScope.Instance;
        }


        public bool IsEnabled(LogLevel logLevel) {
            return false;
        }


        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) { }
    }
}
