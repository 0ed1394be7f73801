/*
 * Routes Microsoft.Extensions.Logging calls into Obrotro trace writers. Log filters each event by
 * a minimum level and by the TraceModule category filter, packs the message, arguments and event
 * data into a CdfLoggerState, and then writes it either at once or through one static background
 * queue shared by every instance. When more than one provider is registered, loggers on the same
 * thread share one thread-static CdfLoggerState, and each adds its writer to it, so the formatter
 * runs only once and the event goes to all the collected writers. Four write methods cover the
 * combinations of queueing and scope support; any exception in them goes to Write_Catch, which
 * logs an error event instead of throwing. QueueBufferSize can only change before the first logger
 * builds the queue, and the provider count kept by OnNewProvider decides whether events are shared
 * between loggers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using Obrotro.Diagnostics.Tracing;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Globalization;

namespace Obrotro.Xaxd.Logging.Cdf
{
    /// <summary>
    /// An <see cref="ILogger"/> implementation that writes events to Obrotro CDF and CSV files, plus forwards events
    /// to additional <see cref="ILoggerProvider"/> implementations.
    /// </summary>
    public sealed class CdfLogger2 : CdfLogger
    {
        /// <summary>
        /// Kept only when _includeScopes is set at construction; while it is null, BeginScope hands
        /// out NullScope and the no-scope write paths are used. Its value is read again at write
        /// time, so changing it through ScopeProvider also affects events already queued.
        /// </summary>
        internal Microsoft.Extensions.Logging.IExternalScopeProvider _scopeProvider;
        /// <summary>
        /// Minimum level. Events below it are dropped when this is the only provider, and otherwise
        /// routed to _nullWriter.
        /// </summary>
        internal Microsoft.Extensions.Logging.LogLevel _logLevel;
        /// <summary>
        /// Built per logger from its name and settings; it supplies the CategoryFilter bit mask
        /// checked in IsEnabled and Log.
        /// </summary>
        private readonly TraceModule _traceModule;
        /// <summary>
        /// The module's TraceProvider seen as an ITraceWriter. Events that pass both filters go
        /// here, and its ModuleName is reported as Name.
        /// </summary>
        private readonly ITraceWriter _writer;
        /// <summary>
        /// One shared writer used in place of _writer when this logger rejects an event while other
        /// providers exist, so Log still calls AddWriter and follows the same path as for an
        /// accepted event.
        /// </summary>
        private readonly static ITraceWriter _nullWriter = new NullProvider();

        /// <summary>
        /// Number of providers reported through OnNewProvider. A value of exactly 1 lets Log return
        /// early on filtered events and build a one-shot state; above 1, Log shares a thread-static
        /// state between loggers.
        /// </summary>
        internal static int _providerCount;
        /// <summary>
        /// Set when any provider that is not a CdfProvider is registered; nothing here clears it.
        /// </summary>
        internal static bool _needTime;
        /// <summary>
        /// Set only for CsvProvider types, which also set _needTime.
        /// </summary>
        internal static bool _needThreadAndProcessor;
        /// <summary>
        /// A single queue for all instances, created by the first constructor that runs with
        /// queueing enabled; once it exists, QueueBufferSize refuses changes.
        /// </summary>
        private static Abq? _queue;
        /// <summary>
        /// Holds the per-thread state being assembled across loggers when several providers exist.
        /// ThreadStatic keeps threads that log at the same time from mixing the writers or messages
        /// of different events. Log clears it once AddWriter reports false.
        /// </summary>
        [ThreadStatic]
        private static CdfLoggerState? _cdfLoggerState;

        internal const bool DefaultQueueingEnabled = true;
        /// <summary>
        /// Global switch read by the constructor and by every Log call. OnNewProvider turns it off
        /// when a CdfProvider is registered, and while it is off Log writes on the calling thread.
        /// </summary>
        private static bool _queueingEnabled = DefaultQueueingEnabled;

        /// <summary>
        /// Capacity passed to the queue's base constructor. It is read only when the queue is first
        /// created, which is why the setter rejects changes after that.
        /// </summary>
        private static int _queueBufferSize = 65536;

        /// <summary>
        /// Consumer side of the queue. Each dequeued state is written by the logger that created
        /// the queue, which picks the scope path by checking whether its own _scopeProvider is set
        /// at the moment the item is handled.
        /// </summary>
        private sealed class Abq : Abq<CdfLoggerState>
        {
            /// <summary>
            /// The logger whose write methods and scope provider handle every queued item,
            /// whichever logger enqueued it; the destination writers themselves travel inside each
            /// state.
            /// </summary>
            private readonly CdfLogger2 m_writer;

            public Abq(CdfLogger2 writer)
                : base(CdfLogger2._queueBufferSize, true, true)
            {
                m_writer = writer;
            }


            /// <summary>
            /// Runs on the queue's side for each item. The null check mirrors Log, which saves
            /// scope context into the state only when a scope provider exists.
            /// </summary>
            protected override void OnItem(CdfLoggerState cdfLoggerState)
            {
                if (m_writer._scopeProvider != null)
                {
                    m_writer.Write_YesQ_YesScope(cdfLoggerState);
                }
                else
                {
                    m_writer.Write_YesQ_NoScope(cdfLoggerState);
                }
            }

            /// <summary>
            /// Has no work on flush; all output happens per item in OnItem.
            /// </summary>
            protected override void OnFlush()
            {
            }
        }

        /// <summary>
        /// An <see cref="ILogger"/> implementation that writes events to Obrotro CDF and CSV files, plus forwards events
        /// to additional <see cref="ILoggerProvider"/> implementations.
        /// </summary>
        internal CdfLogger2(string name, LogLevel logLevel, IExternalScopeProvider scopeProvider,
            SettingGetter settingGetter)
        {
            // Both name and settingGetter are required and fail fast with ArgumentNullException
            // before any state is touched; scopeProvider may be null.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (settingGetter == null)
            {
                throw new ArgumentNullException("settingGetter");
            }

            // When scopes are not included, the given scopeProvider is discarded and
            // _scopeProvider stays null.
            if (_includeScopes) _scopeProvider = scopeProvider;
            _logLevel = logLevel;

            // Each logger instance gets its own module, so its category filter and writer are not
            // shared with other loggers.
            _traceModule = new TraceModule(name, settingGetter);
            // If the TraceProvider does not implement ITraceWriter, this cast throws
            // InvalidCastException and construction fails.
            _writer = (ITraceWriter)_traceModule.TraceProvider;

            // Checked in each constructor, so loggers created while queueing is disabled do not
            // create the queue. The factory below captures this instance, and that instance
            // becomes the writer for all queued items.
            if (_queueingEnabled)
            {
                // First _writer gets used to construct queue parameters
                Abq<CdfLoggerState>.GetInstance(ref _queue, () => new Abq(this) { AutoFlush = false}
                );
            }
        }

        /// <summary>
        /// Called for each registered provider type. A CdfProvider turns queueing off for all
        /// instances; any other provider turns on time capture, and a CsvProvider also turns on
        /// thread and processor capture.
        /// </summary>
        internal static void OnNewProvider(Type providerType)
        {
            // The count is updated with Interlocked, but the flag writes below are plain
            // assignments.
            Interlocked.Increment(ref _providerCount);
            if (typeof(CdfProvider).IsAssignableFrom(providerType))
            {
                // Threading not currently bullet-proofed
                _queueingEnabled = false;
            }
            else
            {
                _needTime = true;
                if (typeof(CsvProvider).IsAssignableFrom(providerType))
                {
                    _needThreadAndProcessor = true;
                }
            }
        }

        /// <summary>
        /// Enable/disable log event queueing.
        /// </summary>
        internal static bool QueueingEnabled
        {
            get => _queueingEnabled;
            set => _queueingEnabled = value;
        }

        /// <summary>
        /// The queue size when <see cref="QueueingEnabled"/> is <see langword="true"/>.  It is recommended
        /// that this property be set before any logging begins.
        /// </summary>
        internal static int QueueBufferSize
        {
            get => _queueBufferSize;
            set
            {
                // Throws once any constructor has created the queue, because the size is only read
                // when the queue is built.
                if (_queue is not null) throw new InvalidOperationException("The queue has already been created. This property can only be set before any logging begins.");
                // Negative sizes clamp to zero: -5 becomes 0, while 1024 stays 1024.
                _queueBufferSize = Math.Max(0, value);
            }
        }

        /// <summary>
        /// If queueing is enabled, exit the queue.
        /// </summary>
        internal static void QueueExit(int millisecondsTimeout)
        {
            // Does nothing when no queue was ever created, for example when queueing was disabled
            // before the first logger was built.
            if (_queue != null) _queue.Exit(millisecondsTimeout);
        }

        /// <summary>
        /// If queueing is enabled, wait until the queue is empty.
        /// </summary>
        internal static void QueueWait(int millisecondsTimeout)
        {
            // Same no-queue rule as QueueExit; the timeout is passed to the queue unchanged.
            if (_queue != null) _queue.Wait(millisecondsTimeout);
        }

        /// <summary>
        /// Read by Log and IsEnabled on every call. A change affects only later events, since
        /// queued ones have already passed the filter.
        /// </summary>
        internal override Microsoft.Extensions.Logging.LogLevel LogLevel
        {
            get => _logLevel;
            set => _logLevel = value;
        }

        /// <summary>
        /// Setting this switches later writes, queued items included, between the scoped and
        /// unscoped write methods.
        /// </summary>
        internal override IExternalScopeProvider ScopeProvider
        {
            get => _scopeProvider;
            set => _scopeProvider = value;
        }

        /// <summary>
        /// Comes from the writer's ModuleName and is not stored from the constructor argument.
        /// </summary>
        internal override string Name => _writer.ModuleName;

        #region ILogger impl

        /// <inheritdoc />
        public override bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
        {
            // Like Debug provider, the provider takes care of any LogLevel needed
            return logLevel >= this._logLevel && (_categories[(int)logLevel] & _traceModule.CategoryFilter) != 0;
        }

        /// <inheritdoc />
        public override IDisposable BeginScope<TState>(TState state)
        {
            // Without a scope provider every scope is NullScope.Instance, so scopes add nothing
            // and the no-scope write paths run.
            return _scopeProvider?.Push(state) ?? NullScope.Instance;
        }

        /// <inheritdoc />
        public override void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, EventId eventId, TState state, Exception? exception,
            Func<TState, Exception?, string>  formatter)
        {
            // Cheap level gate first, so with a single provider disabled levels never reach formatting or allocation.
            if (logLevel < _logLevel && _providerCount == 1) return;

            // verify category enabled
            var traceCategory = _categories[(int)logLevel];
            // Either this logger's writer or _nullWriter; this is what gets attached to the state.
            ITraceWriter? destination;
            // This is the same test IsEnabled uses. A rejected event continues only when other
            // providers exist: with _providerCount 2, a Debug event below an Information minimum
            // still reaches AddWriter, but with _nullWriter as its destination.
            if (logLevel < _logLevel || (traceCategory & _traceModule.CategoryFilter) == 0)
            {
                if (_providerCount == 1) return;
                destination = _nullWriter;
            }
            else
            {
                destination = _writer;
            }

            // A caller may pass a CdfLoggerState as the state itself. It then already holds the
            // message and earlier writers, and this logger only appends its destination.
            var cdfLoggerState = state as CdfLoggerState;

            // For a fresh event, several providers mean it joins or starts the thread's shared
            // state; with one provider it gets a one-time state that carries its destination from
            // the start. Without a formatter the message is state.ToString().
            if (cdfLoggerState is null)
            {
                // we have nothing cached for this instance
                if (_providerCount > 1)
                {
                    // we can cache only if others too
                    cdfLoggerState = _cdfLoggerState;
                    // Reuses a state that an earlier Log call on this thread left cached; the
                    // formatter runs only when nothing is cached.
                    if (cdfLoggerState is null)
                    {
                        // nothing cached => new
                        cdfLoggerState = new CdfLoggerState(formatter != null ? formatter(state, exception) : state.ToString() , state as IEnumerable<KeyValuePair<string, object>>);
                        // Cached so that the following loggers on this thread can add their
                        // writers to the same state.
                        _cdfLoggerState = cdfLoggerState;
                    }
                    // When AddWriter returns true, this call ends without writing and the cached
                    // state stays for the next logger.
                    if (cdfLoggerState.AddWriter(destination))
                    {
                        return;
                    }
                    // AddWriter returned false, so this call writes the event. Clearing the cache
                    // makes the next Log on this thread start a fresh state.
                    _cdfLoggerState = null;
                }
                else
                {
                    // single writer => use this one time instance
                    cdfLoggerState = new CdfLoggerState(formatter != null ? formatter(state, exception) : state.ToString()
                        , state as IEnumerable<KeyValuePair<string, object>>, destination);
                }
            }
            else
            {
                // we have built state for appending more writers
                if (cdfLoggerState.AddWriter(destination))
                {
                    return;
                }
            }

            // The level-derived category, the event id and the exception are stored only now, once
            // the state is going to be written.
            cdfLoggerState.SaveState(traceCategory, eventId, exception);

            // scopeProvider cannot be saved on thread because different retrieval for com and web
            if (_queueingEnabled)
            {
                // Scopes are captured into the state here because the queue thread writes later
                // and cannot see this thread's current scopes.
                if (_scopeProvider != null) cdfLoggerState.SaveContext(_scopeProvider);
                Debug.Assert(_queue != null);
                // Hands the state to the consumer; from here OnItem picks the write path.
                _queue.Enqueue(cdfLoggerState);
            }
            else
            {
                // Written on the calling thread, where the live scope provider still holds the
                // caller's scopes.
                if (_scopeProvider != null) Write_NoQ_YesScope(cdfLoggerState);
                else Write_NoQ_NoScope(cdfLoggerState);
            }
        }

        // All traces coming via ILogger
        private void Write_YesQ_YesScope(CdfLoggerState cdfLoggerState)
        {
            // Collects properties into a sorted dictionary in this order, each step replacing
            // earlier values with the same key: event id and exception, _metadata, the scopes
            // restored from the queued context, then named arguments. Keys the event's own TC
            // already holds are then dropped, the rest go into a copy of that TC, and every writer
            // is called. Example: metadata Env=a, a scope Env=b and a named argument {Env}=c give
            // Env=c, unless the event's TC already carries Env, in which case its own value stays.
            try
            {
                // Ordinal comparison keeps key matching and output order the same under every
                // culture.
                var props = new SortedDictionary<string, string?>(StringComparer.Ordinal);
                // A new TC is built from the event TC's InternalToString, and properties are added
                // to that one rather than to the caller's object.
                var transaction = cdfLoggerState.Tc == null ? null : new TC(default(TC.Empty), cdfLoggerState.Tc.InternalToString());

                // capture event-related log properties
                if (cdfLoggerState.EventId.Name != null) props.Add("EventId", cdfLoggerState.EventId.Name);
                else if (cdfLoggerState.EventId.Id != 0) props.Add("EventId", cdfLoggerState.EventId.Id.ToString(CultureInfo.InvariantCulture));
                // Like the EventId entry above, this Add cannot collide because the dictionary
                // started empty. EventId uses the name when present, otherwise a nonzero id (id 42
                // becomes "42"), and id 0 with no name adds no EventId entry.
                if (cdfLoggerState.Exception != null) props.Add("Exception", cdfLoggerState.Exception.ToString());

                // Read once into a local so the loop works on a single array reference.
                var metadata = _metadata;
                if (metadata != null)
                {
                    // locally declared props have higher priority than scope props or Traceconfig props ...
                    for (var i = 0; i < metadata.Length; i++)
                    {
                        ref var kv = ref metadata[i];
                        // Uses the indexer, so a metadata key replaces an EventId or Exception
                        // entry of the same name instead of throwing.
                        props[kv.Key] = kv.Value;
                    }
                }
                // ... but named placeholders (captured log properties) have highest priority

                IEnumerable<KeyValuePair<string, object>>? namedArgProps;
                string message;
                // With named-argument parsing, FormatMessage prepares the message in the state and
                // the state itself enumerates the captured properties. Without it, Args are
                // applied with string.Format and no properties are captured.
                if (_parseNamedArgs)
                {
                    if (cdfLoggerState.Args != null)
                    {
                        // Called only when Args exist; with no Args, the pattern text in Flv.Item1
                        // is written as it is.
                        cdfLoggerState.FormatMessage();
                        // _captureStructuredProps decides whether placeholder values also become
                        // properties.
                        namedArgProps = _captureStructuredProps ? cdfLoggerState : null;
                    }
                    else
                    {
                        namedArgProps = null;
                    }
                    message = cdfLoggerState.Flv.Item1;
                }
                else
                {
                    namedArgProps = null;
                    // Composite formatting with the invariant culture: the pattern "{0} of {1}"
                    // with Args 3 and 5 gives "3 of 5". If the pattern refers to more Args than
                    // exist, string.Format throws and the event goes to Write_Catch.
                    message = cdfLoggerState.Args == null ? cdfLoggerState.Flv.Item1
                        : string.Format(CultureInfo.InvariantCulture, cdfLoggerState.Flv.Item1, cdfLoggerState.Args);
                }

                // Restore the scope context saved when the event was queued
                cdfLoggerState.RestoreContext(_scopeProvider!);

                // Prepare to add CdfScopes
                _scopeProvider!.ForEachScope((scope, currentState) =>
                {
                    // TC scopes contribute their metadata, key/object enumerables their values,
                    // and key/string enumerables their strings; a scope of any other type adds
                    // nothing.
                    if (scope is TC scopeTc)
                    {
                        scopeTc.EnumerateMetadata((key, value) =>
                        {
                            // Keys that start with U+2739 are skipped; other keys overwrite
                            // earlier values.
                            if (key[0] != '\u2739') props[key] = value;
                        });
                    }
                    else if (scope is IEnumerable<KeyValuePair<string, object?>> objectData)
                    {
                        // The pattern entry is skipped so message templates do not become
                        // properties. Func<string> values are invoked here, at write time.
                        foreach (var p in objectData)
                        {
                            // ILogger implementation embeds the message pattern
                            if (p.Key == CdfLogger.OriginalFormat) continue;
                            // Null values are kept as null and are later added as key-only
                            // entries.
                            if (p.Value == null) props[p.Key] = null;
                            else props[p.Key] = p.Value is Func<string> f ? f() : p.Value.ToString();
                        }
                    }
                    else if (scope is IEnumerable<KeyValuePair<string, string>> data)
                    {
                        foreach (var p in data)
                        {
                            // Same null rule as above, but without the pattern filter.
                            if (p.Value == null) props[p.Key] = null; else props[p.Key] = p.Value;
                        }
                    }
                }, (object?)null);

                // Add log transaction properties from named args
                if (namedArgProps != null)
                {
                    // Named arguments come last, so they replace scope and metadata values that
                    // have the same key.
                    foreach (var argPair in namedArgProps)
                    {
                        var key = argPair.Key;

                        // Ignore embedded Message Pattern property
                        if (key == CdfLogger.OriginalFormat) continue;

                        // A key made only of digits, such as "0" from "{0}", counts as an ordinal
                        // placeholder. An empty key also stays ordinal, because the loop never
                        // runs.
                        var isOrdinal = true;
                        for (var i = 0; i < key.Length; i++)
                        {
                            var ch = key[i];
                            if (ch is < '0' or > '9') { isOrdinal = false; break; }
                        }
                        if (isOrdinal)
                        {
                            // With a null prefix, ordinal placeholders are dropped; with an empty
                            // prefix they keep their digit key; otherwise the prefix is put in
                            // front, so the prefix "Arg" turns "0" into "Arg0".
                            if (_ordinalPlaceholderPropPrefix == null) continue; // ordinal placeholders last remaining choice
                            if (_ordinalPlaceholderPropPrefix.Length > 0) key = _ordinalPlaceholderPropPrefix + key;
                        }
                        // Values become strings here: Func<string> values are called, and other
                        // values use ToString.
                        if (argPair.Value == null) props[key] = null;
                        else props[key] = argPair.Value is Func<string> f ? f() : argPair.Value.ToString();
                    }
                }

                // When the event has its own TC, every key it already holds is removed from the
                // dictionary, so the later Add calls never meet an existing key.
                if (transaction != null)
                {
                    // remove duplicates from the exceeding viaLogger tags
                    // will remove tags only present in transaction object and NOT in props. It should be ok.
                    if (props.Count > 0)
                    {
                        // Skipped when nothing was collected, which avoids the enumeration.
                        transaction.EnumerateMetadata((key, value) => { props.Remove(key); });
                    }
                }
                else
                {
                    // The event has no TC, so a fresh empty one receives all the properties.
                    transaction = new TC(default(TC.Empty));
                }

                // add directly now that uniqueness is guaranteed
                foreach (var kv in props)
                {
                    // Null values become key-only entries. Because the dictionary is sorted,
                    // properties are added in ordinal key order.
                    if (kv.Value == null){
                        transaction.Add(kv.Key);
                    }else{
                        transaction.Add(kv.Key, kv.Value);
                    }
                }

                // Writer0 is called first, then each extra writer from the last index down to
                // zero, all with the same TC, message and captured time, thread and processor.
                var writers = cdfLoggerState.Writers;
                // Warning, Error and Information have their own calls; every other category id
                // falls through to TraceVerbose.
                switch (cdfLoggerState.TraceCategoryId)
                {
                    case TraceCategoryIds.TRACE_WARNING:
                        cdfLoggerState.Writer0.TraceWarning(transaction, message, cdfLoggerState.Time, cdfLoggerState.ThreadId,
                            cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceWarning(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_ERROR:
                        cdfLoggerState.Writer0.TraceError(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceError(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_INFORMATION:
                        cdfLoggerState.Writer0.TraceInformation(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceInformation(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    default:
                        cdfLoggerState.Writer0.TraceVerbose(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceVerbose(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from formatting, property collection or a writer becomes an error
                // event in Write_Catch instead of reaching the queue or the caller.
                Write_Catch(cdfLoggerState, ex);
            }
        }

        // Queue but no scopes
        private void Write_YesQ_NoScope(CdfLoggerState cdfLoggerState)
        {
            // Uses the same message selection as the scoped methods but leaves out scopes. Event
            // id and exception go in through Add, while metadata and named arguments use the
            // indexer, so a later source replaces an earlier one that has the same key.
            try
            {
                // In the no-scope paths the properties go into a copy of the event's own TC, so the
                // caller's transaction is left as it was. Add throws when that TC already holds a
                // key, and that failure is sent to Write_Catch.
                var props = new TC(default(TC.Empty), cdfLoggerState.Tc?.InternalToString());

                // capture event-related log properties
                if (cdfLoggerState.EventId.Name != null) props.Add("EventId", cdfLoggerState.EventId.Name);
                else if (cdfLoggerState.EventId.Id != 0) props.Add("EventId", cdfLoggerState.EventId.Id.ToString(CultureInfo.InvariantCulture));
                if (cdfLoggerState.Exception != null) props.Add("Exception", cdfLoggerState.Exception.ToString());

                var metadata = _metadata;
                if (metadata != null)
                {
                    // locally declared props have higher priority than scope props or Traceconfig props ...
                    for (var i = 0; i < metadata.Length; i++)
                    {
                        ref var kv = ref metadata[i];
                        props[kv.Key] = kv.Value;
                    }
                }
                // ... but named placeholders (captured log propertie) have highest priority

                IEnumerable<KeyValuePair<string, object>>? namedArgProps;
                string message;
                // The message is chosen exactly as in the scoped methods; only the property
                // handling differs.
                if (_parseNamedArgs)
                {
                    if (cdfLoggerState.Args != null)
                    {
                        cdfLoggerState.FormatMessage();
                        namedArgProps = _captureStructuredProps ? cdfLoggerState : null;
                    }
                    else
                    {
                        namedArgProps = null;
                    }
                    message = cdfLoggerState.Flv.Item1;
                }
                else
                {
                    namedArgProps = null;
                    message = cdfLoggerState.Args == null ? cdfLoggerState.Flv.Item1
                        : string.Format(CultureInfo.InvariantCulture, cdfLoggerState.Flv.Item1, cdfLoggerState.Args);
                }

                // Add log transaction properties from named args
                if (namedArgProps != null)
                {
                    // Named arguments are written with the indexer, and no removal pass against
                    // the caller's TC follows, unlike the scoped paths.
                    foreach (var prev in namedArgProps)
                    {
                        var key = prev.Key;

                        // Ignore embedded Message Pattern property
                        if (key == CdfLogger.OriginalFormat) continue;

                        var isOrdinal = true;
                        for (var i = 0; i < key.Length; i++)
                        {
                            var ch = key[i];
                            if (ch is < '0' or > '9') { isOrdinal = false; break; }
                        }
                        if (isOrdinal)
                        {
                            if (_ordinalPlaceholderPropPrefix == null) continue; // ordinal placeholders last remaining choice
                            if (_ordinalPlaceholderPropPrefix.Length > 0) key = _ordinalPlaceholderPropPrefix + key;
                        }
                        if (prev.Value == null) props[key] = null;
                        else props[key] = prev.Value is Func<string> f ? f() : prev.Value.ToString();
                    }
                }

                // Same writer order as the scoped path, but the TC copy is passed directly.
                var writers = cdfLoggerState.Writers;
                switch (cdfLoggerState.TraceCategoryId)
                {
                    case TraceCategoryIds.TRACE_WARNING:
                        cdfLoggerState.Writer0.TraceWarning(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceWarning(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_ERROR:
                        cdfLoggerState.Writer0.TraceError(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceError(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_INFORMATION:
                        cdfLoggerState.Writer0.TraceInformation(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceInformation(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    default:
                        cdfLoggerState.Writer0.TraceVerbose(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceVerbose(props, message, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures go through Write_Catch, as in the other write methods.
                Write_Catch(cdfLoggerState, ex);
            }
        }

        // No queueing, with scopes
        private void Write_NoQ_YesScope(CdfLoggerState cdfLoggerState)
        {
            // Follows the same steps as Write_YesQ_YesScope, except that no saved context is
            // restored: it runs on the logging thread, so ForEachScope sees the caller's current
            // scopes directly.
            try
            {
                // Same ordinal-sorted collection and precedence: event data, metadata, scopes,
                // named arguments, then removal of the keys the event TC already has.
                var props = new SortedDictionary<string, string?>(StringComparer.Ordinal);
                var transaction = cdfLoggerState.Tc == null ? null : new TC(default(TC.Empty), cdfLoggerState.Tc.InternalToString());

                // capture event-related log properties
                if (cdfLoggerState.EventId.Name != null) props.Add("EventId", cdfLoggerState.EventId.Name);
                else if (cdfLoggerState.EventId.Id != 0) props.Add("EventId", cdfLoggerState.EventId.Id.ToString(CultureInfo.InvariantCulture));
                if (cdfLoggerState.Exception != null) props.Add("Exception", cdfLoggerState.Exception.ToString());

                var metadata = _metadata;
                if (metadata != null)
                {
                    // locally declared props have higher priority than scope props or Traceconfig props ...
                    for (var i = 0; i < metadata.Length; i++)
                    {
                        ref var kv = ref metadata[i];
                        props[kv.Key] = kv.Value;
                    }
                }
                // ... but named placeholders (captured log properties) have highest priority

                IEnumerable<KeyValuePair<string, object>>? namedArgProps;
                string message;

                if (_parseNamedArgs)
                {
                    if (cdfLoggerState.Args != null)
                    {
                        cdfLoggerState.FormatMessage();
                        namedArgProps = _captureStructuredProps ? cdfLoggerState : null;
                    }
                    else
                    {
                        namedArgProps = null;
                    }
                    message = cdfLoggerState.Flv.Item1;
                }
                else
                {
                    namedArgProps = null;
                    message = cdfLoggerState.Args == null ? cdfLoggerState.Flv.Item1
                        : string.Format(CultureInfo.InvariantCulture, cdfLoggerState.Flv.Item1, cdfLoggerState.Args);
                }

                // Prepare to add CdfScopes
                _scopeProvider!.ForEachScope((scope, currentState) =>
                {
                    // Scope handling matches the queued scoped path, including the U+2739 key
                    // filter and the pattern skip.
                    if (scope is TC scopeTc)
                    {
                        scopeTc.EnumerateMetadata((key, value) =>
                        {
                            if (key[0] != '\u2739') props[key] = value;
                        });
                    }
                    else if (scope is IEnumerable<KeyValuePair<string, object?>> objectData)
                    {
                        foreach (var p in objectData)
                        {
                            // ILogger implementation embeds the message pattern
                            if (p.Key == CdfLogger.OriginalFormat) continue;
                            if (p.Value == null) props[p.Key] = null;
                            else props[p.Key] = p.Value is Func<string> f ? f() : p.Value.ToString();
                        }
                    }
                    else if (scope is IEnumerable<KeyValuePair<string, string>> data)
                    {
                        foreach (var p in data)
                        {
                            if (p.Value == null) props[p.Key] = null; else props[p.Key] = p.Value;
                        }
                    }
                }, (object?)null);

                // Add log transaction properties from named args
                if (namedArgProps != null)
                {
                    foreach (var argPair in namedArgProps)
                    {
                        var key = argPair.Key;

                        // Ignore embedded Message Pattern property
                        if (key == CdfLogger.OriginalFormat) continue;

                        var isOrdinal = true;
                        for (var i = 0; i < key.Length; i++)
                        {
                            var ch = key[i];
                            if (ch is < '0' or > '9') { isOrdinal = false; break; }
                        }
                        if (isOrdinal)
                        {
                            if (_ordinalPlaceholderPropPrefix == null) continue; // ordinal placeholders last remaining choice
                            if (_ordinalPlaceholderPropPrefix.Length > 0) key = _ordinalPlaceholderPropPrefix + key;
                        }
                        if (argPair.Value == null) props[key] = null;
                        else props[key] = argPair.Value is Func<string> f ? f() : argPair.Value.ToString();
                    }
                }

                if (transaction != null)
                {
                    // remove duplicates from the exceeding viaLogger tags
                    // will remove tags only present in transaction object and NOT in props. It should be ok.
                    if (props.Count > 0)
                    {
                        // This removal lets the event TC's own values win over every collected
                        // value with the same key.
                        transaction.EnumerateMetadata((key, value) => { props.Remove(key); });
                    }
                }
                else
                {
                    transaction = new TC(default(TC.Empty));
                }

                // add directly now that uniqueness is guaranteed
                foreach (var kv in props)
                {
                    if (kv.Value == null){
                        transaction.Add(kv.Key);
                    }else{
                        transaction.Add(kv.Key, kv.Value);
                    }
                }

                var writers = cdfLoggerState.Writers;
                switch (cdfLoggerState.TraceCategoryId)
                {
                    case TraceCategoryIds.TRACE_WARNING:
                        cdfLoggerState.Writer0.TraceWarning(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceWarning(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_ERROR:
                        cdfLoggerState.Writer0.TraceError(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceError(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_INFORMATION:
                        cdfLoggerState.Writer0.TraceInformation(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceInformation(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    default:
                        cdfLoggerState.Writer0.TraceVerbose(transaction, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceVerbose(transaction, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Write_Catch(cdfLoggerState, ex);
            }
        }

        // No queueing or scopes
        private void Write_NoQ_NoScope(CdfLoggerState cdfLoggerState)
        {
            // Synchronous counterpart of Write_YesQ_NoScope: properties go into the TC copy in the
            // same order, on the calling thread.
            try
            {
                // Same as the queued no-scope path: a copy of the event's TC gets written into,
                // with Add throwing if a key already exists.
                var props = new TC(default(TC.Empty), cdfLoggerState.Tc?.InternalToString());

                // capture event-related log properties
                if (cdfLoggerState.EventId.Name != null) props.Add("EventId", cdfLoggerState.EventId.Name);
                else if (cdfLoggerState.EventId.Id != 0) props.Add("EventId", cdfLoggerState.EventId.Id.ToString(CultureInfo.InvariantCulture));
                if (cdfLoggerState.Exception != null) props.Add("Exception", cdfLoggerState.Exception.ToString());

                var metadata = _metadata;
                if (metadata != null)
                {
                    // locally declared props have higher priority than scope props or Traceconfig props ...
                    for (var i = 0; i < metadata.Length; i++)
                    {
                        ref var kv = ref metadata[i];
                        props[kv.Key] = kv.Value;
                    }
                }
                // ... but named placeholders (captured log properties) have highest priority

                IEnumerable<KeyValuePair<string, object>>? namedArgProps;
                string message;
                if (_parseNamedArgs)
                {
                    if (cdfLoggerState.Args != null)
                    {
                        cdfLoggerState.FormatMessage();
                        namedArgProps = _captureStructuredProps ? cdfLoggerState : null;
                    }
                    else
                    {
                        namedArgProps = null;
                    }
                    // With parsing on and no Args, the raw text in Flv.Item1 is written unchanged.
                    message = cdfLoggerState.Flv.Item1;
                }
                else
                {
                    namedArgProps = null;
                    message = cdfLoggerState.Args == null ? cdfLoggerState.Flv.Item1
                        : string.Format(CultureInfo.InvariantCulture, cdfLoggerState.Flv.Item1, cdfLoggerState.Args);
                }

                // Add log transaction properties from named args
                if (namedArgProps != null)
                {
                    // The same ordinal-placeholder and prefix rules as in the other write methods
                    // decide each key.
                    foreach (var prev in namedArgProps)
                    {
                        var key = prev.Key;

                        // Ignore embedded Message Pattern property
                        if (key == CdfLogger.OriginalFormat) continue;

                        var isOrdinal = true;
                        for (var i = 0; i < key.Length; i++)
                        {
                            var ch = key[i];
                            if (ch is < '0' or > '9') { isOrdinal = false; break; }
                        }
                        if (isOrdinal)
                        {
                            if (_ordinalPlaceholderPropPrefix == null) continue; // ordinal placeholders last remaining choice
                            if (_ordinalPlaceholderPropPrefix.Length > 0) key = _ordinalPlaceholderPropPrefix + key;
                        }
                        if (prev.Value == null) props[key] = null;
                        else props[key] = prev.Value is Func<string> f ? f() : prev.Value.ToString();
                    }
                }

                // Writer0 first, then the extra writers from the last index down to zero.
                var writers = cdfLoggerState.Writers;
                switch (cdfLoggerState.TraceCategoryId)
                {
                    case TraceCategoryIds.TRACE_WARNING:
                        cdfLoggerState.Writer0.TraceWarning(props, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceWarning(props, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_ERROR:
                        cdfLoggerState.Writer0.TraceError(props, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceError(props, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    case TraceCategoryIds.TRACE_INFORMATION:
                        cdfLoggerState.Writer0.TraceInformation(props, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceInformation(props, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                    default:
                        cdfLoggerState.Writer0.TraceVerbose(props, message
                            , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                        {
                            writers[i].Value.TraceVerbose(props, message
                                , cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures here are handed to Write_Catch on the calling thread, so Log itself
                // does not throw.
                Write_Catch(cdfLoggerState, ex);
            }
        }

        // possibly a bad idea to allow ILogger exceptions.
        private void Write_Catch(CdfLoggerState cdfLoggerState, Exception exception)
        {
            // Writes a replacement error event to every writer, with the exception text as the
            // message and the raw message pattern and arguments as properties. Every failure,
            // including one while building the properties, is swallowed, so no exception leaves
            // this method.
            try
            {
                // Built again from the event's TC, separately from any copy the failed write had
                // partly filled.
                var props = new TC(default(TC.Empty), cdfLoggerState.Tc?.InternalToString());

                // capture event-related log properties
                props.Add("Guid", "54F08D22-9738-4BD9-8F71-5266EBF92C48")
                    .Add("Message", cdfLoggerState.Flv.Item1);
                // Arguments are recorded unformatted as Arg[0], Arg[1] and so on, because
                // formatting may be the step that failed.
                if (cdfLoggerState.Args != null)
                {
                    for (var i = 0; i < cdfLoggerState.Args.Length; i++) props.Add("Arg[" + i.ToString(CultureInfo.InvariantCulture) + "]"
                        , cdfLoggerState.Args[i].ToString()!);
                }

                // The full exception text, including its stack trace when present, becomes the
                // message.
                var ex = exception.ToString();
                var writers = cdfLoggerState.Writers;

                // Each writer is tried separately, so a failing writer does not keep the others
                // from getting the error event.
                try
                {
                    cdfLoggerState.Writer0.TraceError(props, ex, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                }
                catch { /* ignore */ }
                // Same order as in the normal paths: Writer0 first, then the extra writers from
                // the last index down.
                for (var i = cdfLoggerState.WritersCount - 1; i >= 0; i--)
                {
                    try
                    {
                        writers[i].Value.TraceError(props, ex, cdfLoggerState.Time, cdfLoggerState.ThreadId, cdfLoggerState.ProcessorNumber);
                    }
                    catch { /* ignore */ }
                }
            }
            catch
            {
                /* ignore */
            }
        }

        #endregion
    }
}
