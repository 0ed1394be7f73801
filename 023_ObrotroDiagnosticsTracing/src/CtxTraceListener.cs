/*
 * Abstract trace listener that sends every System.Diagnostics write and trace call through the
 * optional Filter and then into one abstract ListenerWrite, turning event types or category
 * strings into a TraceCategory. Configuration is applied once. InitializeListenerIfNeeded either
 * takes over the field values of a live instance already registered under the same name and type,
 * or builds a SettingGetterContext over Attributes and runs InitializeProvider. InitializeProvider
 * sets the module name, module GUID, Enabled and the exit-time disposal hooks. A static,
 * lock-guarded dictionary maps listener names to weak references for LookupInstance: naming or
 * initializing an instance registers it if the name is free, and disposal removes the name.
 * SyncRoot serializes the initialization and disposal of one instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    public abstract class CtxTraceListener : TraceListener, ITraceProviderInfo
    {
        /// <summary>
        /// Config attribute that InitializeProvider reads to set Enabled; it is the only name the
        /// base GetSupportedAttributes reports.
        /// </summary>
        public const string EnabledAttribute = "enabled";
        /// <summary>
        /// Config attribute that InitializeProvider reads to take the module GUID as given instead
        /// of looking it up or deriving it.
        /// </summary>
        public const string ModuleGuidAttribute = "moduleGuid";

        /// <summary>
        /// Only the file name of the process's main module, e.g. "app.exe" rather than its full
        /// path; used as the source by the Write and WriteLine overloads, which have no source of
        /// their own.
        /// </summary>
        private readonly string m_source = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);

        /// <summary>
        /// True once InitializeProvider has started; both initialization paths test it before and
        /// after taking SyncRoot.
        /// </summary>
        protected bool m_initialized;

        protected internal string m_moduleName;
        protected string m_moduleGuid;
        private   bool m_isDisposed;

        /// <summary>
        /// Passed to string.Format when TraceEvent receives null args, so that a format without
        /// placeholders still formats.
        /// </summary>
        private readonly object[] EmptyArgs = new object[0];

        /// <summary>
        /// Lock for this instance's initialization and disposal; the static registry is guarded
        /// separately by locking s_instances itself.
        /// </summary>
        protected internal readonly object SyncRoot = new object();

        protected CtxTraceListener()
        {
        }

        protected CtxTraceListener(string name)
            : base(name)
        {
            // Registers this instance under the full name if that name is free and takes the
            // module name up to the first NUL character; a null name throws here.
            SetModuleName(name);
        }

        protected override string[] GetSupportedAttributes()
        {
            // The installer copies only the names reported here from the config element into
            // Attributes, so moduleGuid and DisposeOnExit reach InitializeProvider that way only
            // if a derived listener reports them.
            return new string[] { CtxTraceListener.EnabledAttribute };
        }

        internal string[] InternalGetSupportedAttributes()
        {
            // Lets the installer in the same assembly reach the protected list, so it knows which
            // config attributes to copy.
            return GetSupportedAttributes();
        }

        /// <summary>
        /// Applies configuration from context once. The module name comes from Name. The module
        /// GUID comes from the moduleGuid attribute, else the registry, else a name-based GUID.
        /// Enabled comes from the enabled attribute. Exit-time disposal is hooked unless
        /// DisposeOnExit says otherwise.
        /// </summary>
        protected internal virtual CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null) {
                throw new ArgumentNullException(nameof(context));
            }
            lock (SyncRoot) {
                if (m_initialized)
                {
                    return this; // first caller under the lock wins
                }

                // Set before anything below runs, so an exception in a later step leaves the
                // instance marked initialized rather than retried on the next call.
                m_initialized = true;

                // Re-derives the module name from the current Name, which can be set after
                // construction; the installer sets Name only after creating the instance.
                SetModuleName(Name);

                var moduleGuidAsString = context.GetAttribute(CtxTraceListener.ModuleGuidAttribute);
                if (moduleGuidAsString != null)
                {
                    m_moduleGuid = moduleGuidAsString;
                }
                else
                {
                    // With no explicit GUID, the registry is asked by module name, and only when
                    // it returns null is a GUID derived from the module name by Rfc4122.
                    m_moduleGuid = CdfRegistry.TryGetModuleGuidFromRegistry(m_moduleName) ??
                                   Rfc4122.GenerateGuidFromName(m_moduleName).ToString();
                }

                var enabledAsString = context.GetAttribute(CtxTraceListener.EnabledAttribute);
                if (enabledAsString == null)
                {
                    Enabled = true;
                }
                else
                {
                    // Worked cases: "false" parses to false and disables the listener, "true"
                    // enables it, and an unparsable value such as "yes" fails TryParse and leaves
                    // the listener enabled.
                    Enabled = !bool.TryParse(enabledAsString, out bool enabled) || enabled;
                }

                // Ordinal match against bool.FalseString ("False"): only that exact spelling skips
                // the exit hooks, so "false" or "0" still subscribes.
                if (!string.Equals(context.GetAttribute("DisposeOnExit"), bool.FalseString, StringComparison.Ordinal)) {
                    SubscribeDisposeOnExit();
                }
            }

            return this;
        }

        /// <summary>
        /// Lazily initializes from the listener's own Attributes the first time it is needed. The
        /// unlocked check keeps the already-initialized path cheap, and the re-check under SyncRoot
        /// stops two threads from both initializing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal void InitializeListenerIfNeeded()
        {
            // this appears to be an extraneous lock when we already have a fast early return
            // however, this lock is not extraneous and there is no possible deadlock
            // see http://stackoverflow.com/questions/234591/upgradable-locks-vs-double-checked-access-to-a-synchronized-collection
            // we need the lock to make sure that we aren't getting into trouble with
            // performance counters.
            if (m_initialized) {
                return;
            }

            lock (SyncRoot) {
                if (m_initialized) {
                    return;
                }

                try {
                    var thisType = GetType();
                    // Another live instance of the same runtime type is registered under this
                    // Name, so instead of reading config again this instance takes over that
                    // instance's state.
                    if (LookupInstance(Name, out CtxTraceListener trackedInstance) &&
                        !ReferenceEquals(trackedInstance, this) &&
                        trackedInstance.GetType() == thisType)
                    {
                        // When the listener is explicitly or implicitly disposed, it is removed by Remove() without
                        // changing its initialized state and will be later replaced by a new one with the same name
                        // in the initialization path below.
                        // However, when the listener is removed from the Trace.Listeners, its state is changed in
                        // TraceInternal.RemoveListener() to uninitialized and when it is added back, it is initialized
                        // again. We need to switch to the proper instance tracked with its name to make sure that the
                        // newly initialized RollOverPerfCounter instance can be tracked with its ModuleName.
                        var fields = thisType.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                        // Copies each instance field that reflection returns for the runtime type,
                        // overwriting this instance's values; private fields declared on base
                        // classes are not returned, while protected ones such as m_initialized and
                        // SyncRoot are.
                        foreach (var instanceField in fields) {
                            instanceField.SetValue(this, instanceField.GetValue(trackedInstance));
                        }
                    }
                    else
                    {
                        // The getter reads Attributes by key; for a key that is not present it
                        // yields null, which InitializeProvider treats as not configured.
                        var context = new SettingGetterContext(this, (SettingGetterContext obj, string key) => Attributes[key]);
                        InitializeProvider(context, true);
                    }
                } catch {
                    // Any exception during initialization should disable the listener.
                    // No given listener is more important to keep running than Trace.DefaultListener
                    // so we want to keep them on equal footing to avoid getting into a situation
                    // where a listener has been added but doesn't execute because Trace.DefaultListener does.
                    Enabled = false;
                }
            }
        }

        public override void Flush()
        {
            // Writes nothing itself; it only makes sure initialization has happened, so flushing a
            // fresh listener applies its config.
            InitializeListenerIfNeeded();
        }

        protected internal virtual void SetChangeCategoryFilterCallback(ChangeCategoryFilter changeCategoryFilter)
        {
            // Calls back at once with the current CategoryFilter; the cast throws
            // InvalidCastException if the runtime type doesn't implement ITraceProvider, and a
            // null callback does nothing.
            changeCategoryFilter?.Invoke((ITraceProvider)(object)this, CategoryFilter);
        }

        /// <summary>
        /// Each Write and WriteLine overload fills the argument slot of TraceFilter.ShouldTrace
        /// that matches its input (message or data object), then passes the text to ListenerWrite
        /// with m_source as the source. Null objects are rejected before filtering, while null
        /// strings pass through.
        /// </summary>
        public override void Write(object o)
        {
            if (o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, TraceEventType.Verbose, 0, (string) null, null, o, null)) {
                return;
            }
            ListenerWrite(null, m_source, TraceCategory.Information, o.ToString());
        }

        public override void Write(string message)
        {
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, TraceEventType.Verbose, 0, message, null, null, null)) {
                return;
            }
            ListenerWrite(null, m_source, TraceCategory.Verbose, message);
        }

        public override void Write(object o, string category)
        {
            if (o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            // The category string becomes a TraceCategory, and its EventType is what the filter
            // sees, so filtering and output use the same level.
            var traceCategory = new TraceCategory(category);
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, traceCategory.EventType, 0, (string) null, null, o, null)) {
                return;
            }
            ListenerWrite(null, m_source, traceCategory, o.ToString());
        }

        public override void Write(string message, string category)
        {
            var traceCategory = new TraceCategory(category);
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, traceCategory.EventType, 0, message, null, null, null)) {
                return;
            }
            ListenerWrite(null, m_source, traceCategory, message);
        }

        public override void WriteLine(object o)
        {
            if (o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, TraceEventType.Verbose, 0, (string) null, null, o, null)) {
                return;
            }
            ListenerWrite(null, m_source, TraceCategory.Verbose, o.ToString());
        }

        public override void WriteLine(string message)
        {
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, TraceEventType.Verbose, 0, message, null, null, null)) {
                return;
            }
            ListenerWrite(null, m_source, TraceCategory.Verbose, message);
        }

        public override void WriteLine(object o, string category)
        {
            if (o == null) {
                throw new ArgumentNullException(nameof(o));
            }
            var traceCategory = new TraceCategory(category);
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, traceCategory.EventType, 0, (string) null, null, o, null)) {
                return;
            }
            ListenerWrite(null, m_source, traceCategory, o.ToString());
        }

        public override void WriteLine(string message, string category)
        {
            var traceCategory = new TraceCategory(category);
            if (Filter != null && !Filter.ShouldTrace(null, string.Empty, traceCategory.EventType, 0, message, null, null, null)) {
                return;
            }
            ListenerWrite(null, m_source, traceCategory, message);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, string.Empty, null, null, null)) {
                return;
            }
            // With no message, the id in invariant digits becomes the text; for example, id 42
            // logs "42".
            ListenerWrite(eventCache, source, FromTraceEventType(eventType), id.ToString(CultureInfo.InvariantCulture));
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, message, null, null, null)) {
                return;
            }
            ListenerWrite(eventCache, source, FromTraceEventType(eventType), message);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, format, args, null, null)) {
                return;
            }
            // Formatted with the invariant culture, and null args become EmptyArgs; a placeholder
            // index beyond the supplied args makes string.Format throw FormatException.
            ListenerWrite(eventCache, source, FromTraceEventType(eventType), string.Format(CultureInfo.InvariantCulture, format, args ?? EmptyArgs));
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, (string) null, null, data, null)) {
                return;
            }
            // For example, data "disk full" with id 7 logs "disk full (7)".
            ListenerWrite(eventCache, source, FromTraceEventType(eventType), string.Format(CultureInfo.InvariantCulture, "{0} ({1})", data.ToString(), id));
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)
        {
            if (data == null) {
                throw new ArgumentNullException(nameof(data));
            }
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, (string) null, null, null, data)) {
                return;
            }
            // Example: id 7 with data {a, b} gives "(7) {a, b}". An empty data array gives
            // "(7) {}", and a null element throws a NullReferenceException.
            var builder = ThreadStaticStringBuilder.GetLocal("(", 512);
            builder.Append(id.ToString(CultureInfo.InvariantCulture));
            builder.Append(") {");
            // The increment sits inside the body so that the separator is added only between
            // elements and never after the last one.
            for (int i = 0; i < data.Length;) {
                builder.Append(data[i].ToString());
                if (++i == data.Length) {
                    break;
                }
                builder.Append(", ");
            }
            builder.Append('}');
            ListenerWrite(eventCache, source, FromTraceEventType(eventType), ThreadStaticStringBuilder.ReleaseLocalToString(builder));
        }

        /// <summary>
        /// Critical, Error, Warning and Verbose map to the categories of the same name; Information
        /// and every other value, such as Start, Stop or Transfer, map to Information.
        /// </summary>
        private static TraceCategory FromTraceEventType(TraceEventType traceEventType)
        {
            TraceCategory category;
            switch (traceEventType) {
                case TraceEventType.Critical:
                    category = TraceCategory.Critical;
                    break;
                case TraceEventType.Error:
                    category = TraceCategory.Error;
                    break;
                case TraceEventType.Warning:
                    category = TraceCategory.Warning;
                    break;
                case TraceEventType.Verbose:
                    category = TraceCategory.Verbose;
                    break;

                case TraceEventType.Information:
                default:
                    category = TraceCategory.Information;
                    break;
            }
            return category;
        }

        /// <summary>
        /// The single sink that every overload reaches after filtering; derived listeners produce
        /// the actual output here.
        /// </summary>
        public abstract void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message);

        /// <summary>
        /// Install and Uninstall are hooks for the installer, which calls them with its logger and
        /// then disposes the listener; by default they do nothing.
        /// </summary>
        protected internal virtual void Install(IInstallerLogger logger)
        {
        }

        protected internal virtual void Uninstall(IInstallerLogger logger)
        {
        }

        /// <summary>
        /// Set by InitializeProvider, and set to false if lazy initialization throws; the write
        /// methods here don't test it, while the installer uses it to decide which listeners stay
        /// in Trace.Listeners.
        /// </summary>
        public bool Enabled {
            get; set;
        }
        public bool IsDisposed {
            get {
                return m_isDisposed;
            }
        }

        public virtual string ModuleName {
            get {
                return m_moduleName;
            }
        }

        public virtual string ModuleGuid {
            get {
                return m_moduleGuid;
            }
        }

        /// <summary>
        /// Starts at All; SetChangeCategoryFilterCallback reports its current value.
        /// </summary>
        protected internal TraceCategoryIds CategoryFilter {
            get; set;
        } = TraceCategoryIds.All;

        /// <summary>
        /// Hooks UnhandledException, DomainUnload and ProcessExit so that Dispose runs on whichever
        /// comes first; later calls skip the registry step because IsDisposed is already set.
        /// Failures are traced rather than thrown. The handlers capture this listener, so the
        /// domain keeps it reachable even though the registry holds only a weak reference.
        /// </summary>
        private void SubscribeDisposeOnExit()
        {
            AppDomain.CurrentDomain.UnhandledException += (_, __) => {
                                                              try {
                                                                  Dispose();
                                                              } catch (Exception ex) {
                                                                  TraceModules.System.TraceError(ex.ToString());
                                                              }
                                                          };

            AppDomain.CurrentDomain.DomainUnload += (_, __) => {
                                                        try {
                                                            Dispose();
                                                        } catch (Exception ex) {
                                                            TraceModules.System.TraceError(ex.ToString());
                                                        }
                                                    };

            AppDomain.CurrentDomain.ProcessExit += (_, __) => {
                                                       try {
                                                           Dispose();
                                                       } catch (Exception ex) {
                                                           TraceModules.System.TraceError(ex.ToString());
                                                       }
                                                   };
        }

        /// <summary>
        /// The finalizer passes false, so only base cleanup runs: the registry entry is not removed
        /// and IsDisposed stays false.
        /// </summary>
        ~CtxTraceListener()
        {
            Dispose(false);
        }

        /// <summary>
        /// On explicit disposal, under SyncRoot and only once, it removes this Name from the
        /// registry, whichever instance that entry maps to, and marks the listener disposed;
        /// registry errors are traced, not thrown.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing) {
                lock (SyncRoot) {
                    if (!IsDisposed) {
                        try {
                            if (Name != null) {
                                lock (s_instances) {
                                    s_instances.Remove(Name);
                                }
                            }
                        } catch (Exception ex) {
                            TraceModules.System.TraceError(ex.ToString());
                        }
                        m_isDisposed = true;
                    }
                }
            }

            base.Dispose (disposing);
        }

        private void SetModuleName(string moduleName)
        {
            // new char[1] holds a single NUL character, so "Cdf\0Xml" gives the module name "Cdf",
            // while the registry key stays the full string; the first registration of a name wins
            // here, and ReplaceInstance overwrites it.
            m_moduleName = moduleName.Split(new char[1])[0];

            lock (s_instances) {
                if (!s_instances.ContainsKey(moduleName)) {
                    s_instances.Add(moduleName, new WeakReference(this, true));
                }
            }
        }

        internal static void ReplaceInstance(CtxTraceListener ctxListener)
        {
            lock (s_instances) {
                // Unlike SetModuleName, it always overwrites the entry for this name.
                s_instances[ctxListener.Name] = new WeakReference(ctxListener, true);
            }
        }

        /// <summary>
        /// Returns true for a registered name whose target is still alive, and provider is then the
        /// target cast with as, so it is null when the target isn't a TProvider; missing or
        /// collected entries give false and null.
        /// </summary>
        public static bool LookupInstance<TProvider>(string lookupName, out TProvider provider) where TProvider : class
        {
            lock (s_instances)
            {
                if (s_instances.TryGetValue(lookupName, out var weakReference) && weakReference.IsAlive) {
                    provider = weakReference.Target as TProvider;
                    return true;
                }
                provider = null;
                return false;
            }
        }

        /// <summary>
        /// Shared by all listeners and keyed by exact (ordinal) listener name; the weak references
        /// track resurrection, so registration alone doesn't keep a listener alive, and every
        /// access locks this dictionary.
        /// </summary>
        internal static readonly Dictionary<string, WeakReference> s_instances = new Dictionary<string, WeakReference>(StringComparer.Ordinal);
    }
}
