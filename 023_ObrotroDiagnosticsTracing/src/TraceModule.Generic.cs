/*
 * Gives one installer type a static tracing façade: every trace call checks a category bitmask
 * before forwarding to a shared provider. Each closed TraceModule<TInstaller> has its own copies
 * of the static fields, so every installer type gets its own provider, module identity and filter.
 * The static constructor may build the provider from the installer type and cache its module name
 * and guid. The TraceProvider setter can later swap providers, moving the filter-change callback
 * between them. Filter changes arrive through ChangeCategoryFilter, which updates the mask and
 * raises CategoryFilterChanged.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;


namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Base class that implements the TraceModule pattern. Derive your class from this class and supply a name and a guid for your module.
    /// You can then use the class to trace in the same manner as described in <see cref="ITraceProvider"/>
    /// 
    /// The time it takes to initialize statics is important for components like tracing. When the tracing library is first used, the framework invokes the static constructor.
    /// Initializing the trace provider there can be slow, can take part in lock-order inversions during install, and can hide the real error of a binary that fails very early.
    /// 
    /// The static constructor therefore only creates the provider when <see cref="TraceProviderFactory.InitStaticTraceModuleProviders"/> allows it.
    /// </summary>
    [CLSCompliant(false)]
    public class TraceModule<TInstaller> where TInstaller : TraceModuleInstaller
    {
        /// <summary>
        /// Gets the current category filter
        /// </summary>
        public static TraceCategoryIds CategoryFilter => s_categoryFilter;

        /// <summary>
        /// Gets or sets the current trace provider
        /// </summary>
        public static ITraceProvider TraceProvider
        {
            // Returns null when the static constructor skipped provider creation and nothing has
            // been assigned yet.
            get => s_provider;
            set
            {
                // Assigning null does not clear tracing. It rebuilds a default provider from the
                // module name and guid cached by SetProvider.
                if (value == null)
                {
                    // ChangeCategoryFilter is handed to the factory so the new provider can push
                    // filter updates back into this module.
                    var defaultProvider = TraceProviderFactory.CreateProvider(s_moduleName, s_moduleGuid, ChangeCategoryFilter, null, null);
                    Interlocked.Exchange(ref s_provider, defaultProvider);
                }
                else
                {
                    // The old listener is detached before the new one is attached. Otherwise a
                    // replaced CtxTraceListener could keep changing this module's filter after it
                    // stops being the provider.
                    var previousProvider = s_provider as CtxTraceListener;
                    if (previousProvider != null)
                        previousProvider.SetChangeCategoryFilterCallback(null);

                    // Only CtxTraceListener instances get the callback. Any other provider is
                    // installed but cannot change s_categoryFilter through this path.
                    var newProvider = value as CtxTraceListener;
                    if (newProvider != null)
                        newProvider.SetChangeCategoryFilterCallback(ChangeCategoryFilter);

                    // Interlocked.Exchange swaps the reference atomically. The trace methods still
                    // read s_provider with plain loads, and assigning a provider does not change
                    // s_moduleName or s_moduleGuid.
                    Interlocked.Exchange(ref s_provider, value);
                }
            }
        }

        /// <summary>
        /// This event is raised whenever the category filter has changed
        /// </summary>
        public static event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;

        /// <summary>
        /// When instantiating a module inside an <see cref="AppDomainATW{T}"/>, wire it up to the parent domain through an <see cref="AppDomainForwarder"/> 
        /// </summary>
        public static ITraceProvider NewAppDomainForwarder() => new AppDomainForwarder(s_provider);

        /// <summary>
        /// Starts as All, so every category passes the bitmask checks until a filter change
        /// arrives. Trace calls dereference s_provider whenever their bit is set, so a provider
        /// must exist before an enabled category is traced.
        /// </summary>
        private static TraceCategoryIds s_categoryFilter = TraceCategoryIds.All;
        /// <summary>
        /// Set by SetProvider during static construction or by the TraceProvider setter.
        /// </summary>
        private static ITraceProvider s_provider;
        /// <summary>
        /// s_moduleName and s_moduleGuid are written only by SetProvider. They stay null when
        /// static provider creation is switched off.
        /// </summary>
        private static String s_moduleName;
        private static String s_moduleGuid;

        /// <summary>
        /// This class is not meant to be instantiated; it's a container of static functions
        /// </summary>
        protected TraceModule()
        {
        }

        /// <summary>
        /// See the comment at the start of the class for why this is conditional.
        /// </summary>
        static TraceModule()
        {
            // Creation is gated by a factory flag, so when the flag is false all the static fields
            // except s_categoryFilter stay at their defaults.
            if (TraceProviderFactory.InitStaticTraceModuleProviders)
            {
                // The provider is built from the installer type. ChangeCategoryFilter is
                // registered at the same time so the factory's initial configuration can set the
                // filter.
                SetProvider(TraceProviderFactory.CreateProvider(typeof(TInstaller), ChangeCategoryFilter, null, null));
            }
        }

        /// <summary>
        /// Caches the provider's identity so a later null assignment to TraceProvider can recreate
        /// a provider with the same module name and guid.
        /// </summary>
        private static void SetProvider(ITraceProvider provider)
        {
            s_provider = provider;
            // These reads assume the provider is non-null. A null from the factory would throw
            // here, inside the static constructor.
            s_moduleName = s_provider.ModuleName;
            s_moduleGuid = s_provider.ModuleGuid;
        }

        /// <summary>
        /// Callback invoked by providers to change the mask. A null provider marks the initial
        /// configuration: the mask is set silently. A non-null provider also raises
        /// CategoryFilterChanged with the old and new masks.
        /// </summary>
        private static void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
            // For example, a call with a provider, going from All to Error|Warning, raises the
            // event with old All and new Error|Warning. The same call with a null provider only
            // stores Error|Warning.
            if (provider != null)
            {
                var oldCategoryFilter = s_categoryFilter;
                s_categoryFilter = categoryFilter;
                OnCategoryFilterChanged(oldCategoryFilter, categoryFilter);
            }
            else
            {
                // Initial configuration
                s_categoryFilter = categoryFilter;
            }
        }

        /// <summary>
        /// The event is raised with a null sender because the module is static. A handler that
        /// throws propagates out to whoever triggered the filter change.
        /// </summary>
        private static void OnCategoryFilterChanged(TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
            => CategoryFilterChanged?.Invoke(null, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));

        #region Trace functions

        #region Caller Information Macro Functions

        /// <summary>
        /// The void trace methods are marked Conditional("TRACE"), so calls to them are removed at
        /// compile time from callers built without the TRACE symbol. The arguments are then not
        /// evaluated either.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceVerbose(String message)
        {
            // A category passes only when its bit is present in the mask. With a filter of
            // Error|Warning, this method returns without touching the provider.
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceVerbose(String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceInformation(String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceInformation(String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceWarning(String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceWarning(String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceError(String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceError(String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(format, args);
        }

        /// <summary>
        /// CallerMemberName makes the compiler supply the calling member's name when the argument
        /// is omitted, so a call from a method named Load traces "Enter: Load".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceEntry([CallerMemberName] string message = "")
        {
            // The Entry and Exit methods share the EntryExit category bit and the provider's
            // TraceEntryExit method; only the text prefix tells them apart.
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit("Enter: " + message);
        }

        /// <summary>
        /// The prefix is joined to the format string itself, not to the formatted result.
        /// Formatting is left to the provider, and the prefix holds no braces to disturb the
        /// placeholders.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceEntry(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit("Enter: " + format, args);
        }

        /// <summary>
        /// Unlike TraceEntry, this overload has no caller-name default, so the caller must pass the
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceExit(String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit("Exit: " + message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceExit(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit("Exit: " + format, args);
        }

        /// <summary>
        /// Methods that return a value cannot be Conditional, so this one and TracePerformance stay
        /// in builds without TRACE. They rely on the runtime filter check alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit([CallerMemberName] string message = "")
        {
            // Returns null when EntryExit is off. A using statement accepts null and simply skips
            // Dispose.
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) == 0)
                return null;

            s_provider.TraceEntryExit("Enter: " + message);
            // The entry line is written here, before the tracker is created. The tracker receives
            // the bare message, without the "Enter: " prefix.
            return new TraceProviderEntryExit(s_provider, message);
        }

        /// <summary>
        /// Unlike the void overloads, this one formats eagerly, because the tracker needs a
        /// finished string.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) == 0)
                return null;

            // Formatting uses the invariant culture, so the text does not depend on the thread's
            // culture. For example, format "Load {0}" with args {3} produces "Load 3", traced as
            // "Enter: Load 3". A format mismatch throws FormatException here, and only when
            // EntryExit is enabled.
            string message = String.Format(CultureInfo.InvariantCulture, format, args);
            s_provider.TraceEntryExit("Enter: " + message);
            return new TraceProviderEntryExit(s_provider, message);
        }

        /// <summary>
        /// Nothing is traced at this point. All the work is handed to a TraceProviderStopwatch,
        /// which receives the current provider and the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(String message)
        {
            // When Performance is off, no stopwatch is allocated and callers get null.
            return (s_categoryFilter & TraceCategoryIds.Performance) != 0
                ? new TraceProviderStopwatch(s_provider, message)
                : null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(String format, params object[] args)
        {
            return (s_categoryFilter & TraceCategoryIds.Performance) != 0
                ? new TraceProviderStopwatch(s_provider, format, args)
                : null;
        }

        /// <summary>
        /// The action is passed to the stopwatch unchanged; this module never invokes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(PostStopAction postStopAction)
        {
            return (s_categoryFilter & TraceCategoryIds.Performance) != 0
                ? new TraceProviderStopwatch(s_provider, postStopAction)
                : null;
        }

        /// <summary>
        /// The TC overloads repeat the same category checks and prefixes, passing the context
        /// through to the matching provider methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceVerbose(TC traceContext, String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceVerbose(TC traceContext, String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceInformation(TC traceContext, String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceInformation(TC traceContext, String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceWarning(TC traceContext, String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceWarning(TC traceContext, String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceError(TC traceContext, String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceError(TC traceContext, String format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(traceContext, format, args);
        }

        /// <summary>
        /// As with the context-free overload, an omitted message becomes the caller's member name,
        /// placed after the context argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceEntry(TC traceContext, [CallerMemberName] string message = "")
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit(traceContext, "Enter: " + message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceEntry(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit(traceContext, "Enter: " + format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceExit(TC traceContext, String message)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit(traceContext, "Exit: " + message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public static void TraceExit(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                s_provider.TraceEntryExit(traceContext, "Exit: " + format, args);
        }

        /// <summary>
        /// Both the entry line and the tracker receive the same context, so the tracker's own
        /// output can carry it as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) == 0)
                return null;

            s_provider.TraceEntryExit(traceContext, "Enter: " + message);
            return new TraceProviderEntryExit(s_provider, traceContext, message);
        }

        /// <summary>
        /// Filtering happens before formatting, so when EntryExit is off the format string and
        /// arguments are never examined.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) == 0)
                return null;

            // Same invariant-culture formatting as the context-free overload. The provider's
            // TraceEntryExit receives a finished string, not a format and arguments.
            string message = String.Format(CultureInfo.InvariantCulture, format, args);
            s_provider.TraceEntryExit(traceContext, "Enter: " + message);
            return new TraceProviderEntryExit(s_provider, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, String message)
        {
            return (s_categoryFilter & TraceCategoryIds.Performance) != 0
                ? new TraceProviderStopwatch(s_provider, traceContext, message)
                : null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, String format, params object[] args)
        {
            return (s_categoryFilter & TraceCategoryIds.Performance) != 0
                ? new TraceProviderStopwatch(s_provider, traceContext, format, args)
                : null;
        }

        /// <summary>
        /// Returns null when Performance is off. Otherwise the stopwatch gets the provider, the
        /// context and the post-stop action together.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, PostStopAction postStopAction)
        {
            return (s_categoryFilter & TraceCategoryIds.Performance) != 0
                ? new TraceProviderStopwatch(s_provider, traceContext, postStopAction)
                : null;
        }

        #endregion

        #endregion
    }
}
