/*
 * Turns ILogger calls into trace writes through a TraceModule created per logger. Log first
 * filters by minimum level, then by mapping the level through the shared _categories table and
 * checking it against the module's CategoryFilter. It then fills a TC with properties from the
 * state, the active scopes, the shared _metadata, the event id and the exception, and writes it
 * with the provider method that matches the category. The switches that shape the properties
 * (_captureStructuredProps, _ordinalPlaceholderPropPrefix, _metadata) are static fields of
 * CdfLogger, so they are shared by every instance. Failures while building or writing a message
 * are caught and reported as a trace error instead of reaching the caller.
 */
using Obrotro.Diagnostics.Tracing;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;


namespace Obrotro.Xaxd.Logging.Cdf {


    public sealed class CdfLogger1 : CdfLogger {


        internal IExternalScopeProvider _scopeProvider = null;
        internal LogLevel _logLevel;


        private readonly TraceModule _traceModule;
        private readonly ITraceProvider _traceProvider;


        /// <summary>
        /// Both name and settingGetter are required because they build the TraceModule. Name later
        /// reads ModuleName from its provider rather than keeping the name argument.
        /// </summary>
        internal CdfLogger1(string name, LogLevel logLevel, IExternalScopeProvider scopeProvider, SettingGetter settingGetter) {

            if (name == null)
                throw new ArgumentNullException("name");

            if (settingGetter == null)
                throw new ArgumentNullException("settingGetter");

            _scopeProvider = scopeProvider;
            _logLevel = logLevel;

            _traceModule = new TraceModule(name, settingGetter);
            _traceProvider = _traceModule.TraceProvider;
        }


        internal static void OnNewProvider(Type providerType) {
            // noop -- only required for CdfLogger2
        }


        #region Logger Specifics


        internal override LogLevel LogLevel {
            get {
                return _logLevel;
            }
            set {
                _logLevel = value;
            }
        }


        internal override IExternalScopeProvider ScopeProvider {
            get {
                return _scopeProvider;
            }
            set {
                _scopeProvider = value;
            }
        }


        internal override string Name {
            get {
                return _traceProvider.ModuleName;
            }
        }


        #endregion


        #region Logger Methods


        public override bool IsEnabled(LogLevel logLevel) {
            // LogLevel indexes _categories directly, so Trace (0) and Debug (1) both map to
            // Startup and Critical (5) maps to Error. For example, Warning (3) passes only if
            // _logLevel is at most Warning and the filter contains the Warning bits.
            return logLevel >= _logLevel && (_categories[(int)logLevel] & _traceModule.CategoryFilter) != 0;
        }


        public override IDisposable BeginScope<TState>(TState state) {
            // With no scope provider, the shared no-op NullScope is returned so that callers can
            // still dispose the result in a using block.
            return _scopeProvider?.Push(state) ?? NullScope.Instance;
        }


        public override void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) {

            // These are the same two checks as IsEnabled, repeated so that Log stays cheap when
            // the caller never asked IsEnabled.
            if (logLevel < _logLevel)
                return;

            var traceCategory = _categories[(int)logLevel];
            if ((traceCategory & _traceModule.CategoryFilter) == 0)
                return;

            TC tc = null;
            string message = null;
            try {

                bool tcInitialized;
                IEnumerable<KeyValuePair<string, object>> props;
                // A CdfLoggerState carries its own TC. A non-null Tag marks a TC that has already
                // been populated, so property collection is skipped and the same TC is only
                // written again.
                if (state is CdfLoggerState loggerState) {

                    tc = loggerState.Tc;

                    // Note that this probably isn't required by version 1, but it is just being kept for backwards compat and to assist CdfLogger2 which may delegate to CdfLogger1
                    if (tc.Tag == null) {
                        tc.Tag = tc;
                        tcInitialized = false;
                    } else {
                        tcInitialized = true;
                    }

                    if (loggerState.Args != null) {
                        // FormatMessage1 runs before the state is enumerated as props and before
                        // Flv.Item1 is read as the message.
                        loggerState.FormatMessage1();
                        props = loggerState;
                    } else {
                        props = null;
                    }
                    message = loggerState.Flv.Item1;

                } else {

                    // Any other state gets a fresh TC. The message comes from the formatter, or
                    // from ToString when there is no formatter, and props exist only if the state
                    // enumerates object pairs.
                    tc = new TC(default(TC.Empty), 512);
                    tcInitialized = false;
                    
                    message = formatter != null ? formatter(state, exception) : state.ToString();
                    props = state as IEnumerable<KeyValuePair<string, object>>;
                }

                if (!tcInitialized) {


                    if (_captureStructuredProps && props != null) {

                        foreach (var kvp in props) {

                            string key = kvp.Key;

                            if (key == OriginalFormat)
                                continue;

                            // A key made only of digits, or an empty key, counts as ordinal. With
                            // prefix "-", key "0" becomes "-0"; with an empty prefix it stays "0";
                            // with a null prefix it is dropped.
                            bool numbered = true;
                            for (int i=0; i < key.Length; ++i) {
                                char ch = key[i];
                                if (ch >= '0' && ch <= '9')
                                    continue;
                                numbered = false;
                                break;
                            }

                            if (numbered) {
                                if (_ordinalPlaceholderPropPrefix == null)
                                    continue;
                                else if (_ordinalPlaceholderPropPrefix.Length > 0)
                                    key = _ordinalPlaceholderPropPrefix + key;
                            }

                            // Func<string> values are invoked only here, so their cost is paid
                            // only for messages that pass the filters.
                            if (kvp.Value == null)
                                tc.Add(key);
                            else
                                tc.Add(key, kvp.Value is Func<string> func ? func() : kvp.Value.ToString());
                        }
                    }

                    // Scopes are added even when _captureStructuredProps is false, and their keys
                    // skip the ordinal-prefix rule. Scopes that are not a TC or a pair enumerable
                    // are ignored.
                    _scopeProvider?.ForEachScope<object>((scope, currentState) => {


                        if (scope is TC scopeTc) {


                            foreach (var kvp in scopeTc) {


                                // If its a boundary, no need to forward, we've already recorded what we need and the scope provider will handle its stop message.
                                if (kvp.Key[0] == '\u2739')
                                    continue;


                                if (kvp.Value == null)
                                    tc.Add(kvp.Key);
                                else
                                    tc.Add(kvp.Key, kvp.Value);
                            }


                        } else if (scope is IEnumerable<KeyValuePair<string, object>> objectPairs) {


                            foreach (var kvp in objectPairs) {
                                
                                if (kvp.Key == OriginalFormat)
                                    continue;

                                if (kvp.Value == null)
                                    tc.Add(kvp.Key);
                                else
                                    tc.Add(kvp.Key, kvp.Value is Func<string> func ? func() : kvp.Value.ToString());
                            }


                        }else if (scope is IEnumerable<KeyValuePair<string, string>> stringPairs) {


                            foreach (var kvp in stringPairs) {

                                if (kvp.Value == null)
                                    tc.Add(kvp.Key);
                                else
                                    tc.Add(kvp.Key, kvp.Value);
                            }
                        }
                    }, null);


                    // Metadata is added after the state and scope properties on every write.
                    if (_metadata != null) {
                        for (int i = 0; i < _metadata.Length; ++i)
                            tc.Add(_metadata[i].Key, _metadata[i].Value);
                    }

                    // EventId is recorded only when it has a nonzero Id or a name, so the default
                    // event adds nothing.
                    if (eventId.Id != 0 || eventId.Name != null)
                        tc.Add("EventId", eventId.ToString());

                    if (exception != null)
                        tc.Add("Exception", exception.ToString());
                }


                // Startup and any unlisted category both fall through to TraceVerbose.
                switch(traceCategory) {

                    case TraceCategoryIds.Error:         _traceProvider.TraceError(tc, message); break;
                    case TraceCategoryIds.Warning:       _traceProvider.TraceWarning(tc, message); break;
                    case TraceCategoryIds.Informational: _traceProvider.TraceInformation(tc, message); break;
                    default:                             _traceProvider.TraceVerbose(tc, message); break; // informational and startup (versus informational and debug)
                }

            } catch (Exception ex) {
                // The fallback reuses the TC when one already exists. The message may still be
                // null if the failure happened before it was set. The inner catch swallows
                // everything, so Log itself never throws.
                try {
                    if (tc == null)
                        tc = new TC();
                    tc.Add("Guid", "54F08D22-9738-4BD9-8F71-5266EBF92C48").Add("Message", message);
                    _traceProvider.TraceError(tc, ex.ToString());

                } catch {
                    // ignore
                }
            }
        }


        #endregion
    }
}
