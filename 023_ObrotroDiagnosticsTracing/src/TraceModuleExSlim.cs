using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Configuration.Install;
using System.Threading;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Provides the access to the global <see cref="ITraceProvider"/> for a particular module
    /// identified by <typeparamref name="TInstaller"/>.
    /// Usage of this DebugTraceModuleEx guarantees uniform use of one global ITraceProvider for all types in a module.
    /// This enables setting the ITraceProvider once for a particular module.
    /// </summary>
    /// <typeparam name="TInstaller">The type of TraceModuleInstaller class which is used to install this tracing and listener(s)
    /// in particular module.</typeparam>
    [CLSCompliant(false)]
    public class DebugTraceModuleEx<TInstaller> where TInstaller:DebugTraceModuleInstaller
    {
        /// <summary>
        /// Event which is being raised when the category filter of the provider changes.
        /// </summary>
        public static event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;

        /// <summary>
        /// Starts with every category enabled, so each trace call reaches the provider until the
        /// provider narrows the filter through the ChangeCategoryFilter callback.
        /// </summary>
        static TraceCategoryIds s_categoryFilter = TraceCategoryIds.All;

        /// <summary>
        /// Stays null when TraceProviderFactory.InitStaticTraceModuleProviders is false at type
        /// initialization, and the trace methods then throw on first use until TraceProvider is
        /// set.
        /// </summary>
        static ITraceProvider s_provider;

        /// <summary>
        /// Never null: the TcModifier setter replaces null with the pass-through singleton, so the
        /// trace methods call ModifyTc without a check.
        /// </summary>
        static ITcModifier s_tcModifier = NullTcModifier.Singleton;

        /// <summary>
        /// Cached only by SetProvider from the first provider; used when TraceProvider is set to
        /// null to rebuild a default provider under the same module identity.
        /// </summary>
        static string s_moduleName;
        static string s_moduleGuid;
        
        /// <summary>
        /// Creates <see cref="ITraceProvider"/> which forwards all the calls to 
        /// <see cref="DebugTraceModuleEx{TInstaller}"/>.<see cref="TraceProvider"/>
        /// </summary>
        public static ITraceProvider NewAppDomainForwarder()
        {
            // Captures the provider current at this call; a later TraceProvider assignment does
            // not change what an already created forwarder received.
            return new AppDomainForwarder(s_provider);
        }

        /// <summary>
        /// Gets the trace category for which tracing is currently enabled.
        /// </summary>
        public static TraceCategoryIds CategoryFilter
        {
            // Read without a lock; a filter change shows on other threads without any ordering
            // guarantee.
            get { return s_categoryFilter; }
        }

        /// <summary>
        /// The global <see cref="ITraceProvider"/>.
        /// To install trace provider to custom location set this property to provider which inherits from CtxTraceListener 
        /// and call this provider's Install method.
        /// </summary>
        public static ITraceProvider TraceProvider
        {
            get { return s_provider; }
            set
            {
                // Null does not clear tracing: it puts in a fresh default provider wired to this
                // module's filter callback, so s_provider stays non-null once a module name is
                // cached.
                if (value == null)
                {
                    // Recreate the default provider for this module.
                    ITraceProvider nullProvider = TraceProviderFactory.CreateProvider(s_moduleName, s_moduleGuid, new ChangeCategoryFilter(ChangeCategoryFilter));
                    // The previous provider keeps its callback here and is not detached, unlike in
                    // the non-null branch.
                    Interlocked.Exchange(ref s_provider, nullProvider);
                }
                else
                {
                    // Detach the category filter callback from the previous provider.
                    var prevProvider = s_provider as CtxTraceListener;
                    // Unhooking first stops the old listener from changing this module's filter
                    // after it has been replaced.
                    if (prevProvider != null)
                    {
                        prevProvider.SetChangeCategoryFilterCallback(null);
                    }

                    // Assign new provider.
                    var provider = value as CtxTraceListener;
                    // Only CtxTraceListener providers can report filter changes; any other
                    // provider leaves s_categoryFilter at its last value.
                    if (provider != null)
                    {
                        provider.SetChangeCategoryFilterCallback(new ChangeCategoryFilter(ChangeCategoryFilter));
                    }

                    // The callback is attached before the swap, so a filter change raised between
                    // the two steps still reaches this module.
                    Interlocked.Exchange(ref s_provider, value);
                }
            }
        }

        /// <summary>
        /// Tc modifier which can be used to modify Tcs on the fly.
        /// Set only in one place - preferable before any tracing is occured.
        /// </summary>
        public static ITcModifier TcModifier
        {
            // The getter runs on every trace call, hence the inlining hint.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return s_tcModifier; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { s_tcModifier = value ?? NullTcModifier.Singleton; }
        }

        /// <summary>Constructor for derived classes.</summary>
        protected DebugTraceModuleEx()
        {
        }

        // Static members are unique for every distinct closed type TInstaller.

        static void SetProvider(ITraceProvider provider)
        {
            // Assigns directly rather than through the TraceProvider setter, so no callback detach
            // or reattach happens; the factory call already passed the callback.
            s_provider = provider;
            // cache ModuleName and ModuleGuid to speed up ModuleName and ModuleGuid property access
            s_moduleName = s_provider.ModuleName;
            // Both values are read once here; later provider replacements do not refresh them.
            s_moduleGuid = s_provider.ModuleGuid;
        }

        /// <summary>
        /// Runs once per closed generic type, so each TInstaller gets its own provider, filter and
        /// event.
        /// </summary>
        static DebugTraceModuleEx()
        {
            // When the factory flag is off, no provider is created and the module name and GUID
            // stay null.
            if (TraceProviderFactory.InitStaticTraceModuleProviders)
            {
                // do not assume it is installed
                SetProvider(TraceProviderFactory.CreateProvider(typeof(TInstaller),
                    new ChangeCategoryFilter(ChangeCategoryFilter)));
            }
        }

        /// <summary>
        /// A null provider means the change came from outside a provider: the filter is stored but
        /// CategoryFilterChanged is not raised.
        /// </summary>
        static void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
            if (provider != null)
            {
                // Set new category Filter.
                var prevCategoryFilter = s_categoryFilter;
                s_categoryFilter = categoryFilter;

                // Raised after the field is written, so handlers reading CategoryFilter already
                // see the new value.
                OnCategoryFilterChanged(prevCategoryFilter, categoryFilter);
                return;
            }

            // Set new category Filter.
            s_categoryFilter = categoryFilter;
        }

        /// <summary>
        /// The sender is null because the event is static; the old and new filters go in the args,
        /// even when they are equal.
        /// </summary>
        static void OnCategoryFilterChanged(TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
        {
            // Copying the delegate first keeps a handler removed on another thread from turning
            // the null check and the call into a null reference.
            var eh = CategoryFilterChanged;
            if (eh != null)
            {
                eh.Invoke(null, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));
            }
        }

        #region Trace methods

        /// <summary>Trace a verbose message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceVerbose(TC traceContext, string message)
        {
            // Conditional("DEBUG") drops the whole call, arguments included, from callers built
            // without DEBUG, so none of these trace methods cost anything in release builds.
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
            {
                s_provider.TraceVerbose(s_tcModifier.ModifyTc(traceContext), message);
            }
        }

        /// <summary>Trace a verbose message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
            {
                s_provider.TraceVerbose(s_tcModifier.ModifyTc(traceContext), format, args);
            }
        }

        /// <summary>Trace an information message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceInformation(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
            {
                s_provider.TraceInformation(s_tcModifier.ModifyTc(traceContext), message);
            }
        }

        /// <summary>Trace an information message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceInformation(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
            {
                s_provider.TraceInformation(s_tcModifier.ModifyTc(traceContext), format, args);
            }
        }

        /// <summary>Trace a warning message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceWarning(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
            {
                s_provider.TraceWarning(s_tcModifier.ModifyTc(traceContext), message);
            }
        }

        /// <summary>Trace a warning message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceWarning(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
            {
                s_provider.TraceWarning(s_tcModifier.ModifyTc(traceContext), format, args);
            }
        }

        /// <summary>Trace an error message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceError(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
            {
                s_provider.TraceError(s_tcModifier.ModifyTc(traceContext), message);
            }
        }

        /// <summary>Trace an error message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceError(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
            {
                s_provider.TraceError(s_tcModifier.ModifyTc(traceContext), format, args);
            }
        }

        /// <summary>Trace an entry message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceEntry(TC traceContext, [CallerMemberName] string message = "")
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The "Enter: " prefix is added here; the message defaults to the calling member's
                // name.
                s_provider.TraceEntryExit(s_tcModifier.ModifyTc(traceContext), "Enter: " + message);
            }
        }

        /// <summary>Trace an entry message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceEntry(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The prefix goes onto the format string itself, so the format placeholders in the
                // rest of the string still line up with args.
                s_provider.TraceEntryExit(s_tcModifier.ModifyTc(traceContext), "Enter: " + format, args);
            }
        }

        /// <summary>Trace an exit message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceExit(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit(s_tcModifier.ModifyTc(traceContext), "Exit: " + message);
            }
        }

        /// <summary>Trace an exit message.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining), Conditional("DEBUG")]
        public static void TraceExit(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit(s_tcModifier.ModifyTc(traceContext), "Exit: " + format, args);
            }
        }

        /// <summary>Entry and exit tracking is not provided by this module; always returns null.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            // Callers must allow for null, for example in a using statement, where null is
            // skipped.
            return null;
        }

        /// <summary>Entry and exit tracking is not provided by this module; always returns null.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            return null;
        }

        /// <summary>Performance tracking is not provided by this module; always returns null.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, string message)
        {
            return null;
        }

        /// <summary>Performance tracking is not provided by this module; always returns null.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, string format, params object[] args)
        {
            return null;
        }

        /// <summary>Performance tracking is not provided by this module; always returns null.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, PostStopAction postStopAction)
        {
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Pass-through modifier that returns the context unchanged; the singleton is shared by every
    /// module type.
    /// </summary>
    sealed class NullTcModifier : ITcModifier
    {
        public static readonly NullTcModifier Singleton = new NullTcModifier();
        public TC ModifyTc(TC traceContext)
        {
            return traceContext;
        }
    }
}
