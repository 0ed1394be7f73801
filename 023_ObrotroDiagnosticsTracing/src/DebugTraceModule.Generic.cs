using JetBrains.Annotations;

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// <para>This trace provider is not thread-safe: do not set this property at a time when other module-level APIs may use it.</para> 
    /// <para>The value to 'TInstaller' should be the type of a class derived from DebugTraceModuleInstaller.</para>
    /// <para>This class uses the '[MethodImpl(MethodImplOptions.AggressiveInlining)]' attribute. That's a relatively recent .NET feature for
    /// performance enhancement, and especially useful at trace callsites. Specifying "inline" tells the JIT compiler it's okay to extract the
    /// body of the method and "inline" it directly at the callsite. The main expected benefit for us is that the assembly-outfitting of the 
    /// trace-method arguments will often be more streamlined than if a separate call to the trace method occurred.</para>
    /// <para>Unfortunately, this is an aggressive recommendation and compiler support for it will vary by .NET version and other factors. Best to 
    /// check the output assembly code at various optimization settings and make a determination from there.</para>
    /// </summary>
    [CLSCompliant(false)] /* because TraceContext has a non-CLS-compliant member */
    public class DebugTraceModule<TInstaller> where TInstaller : DebugTraceModuleInstaller
    {
        /// <summary>
        /// Starts as All, so every category passes the checks below until a provider's filter
        /// callback narrows it.
        /// </summary>
        private static TraceCategoryIds s_categoryFilter = TraceCategoryIds.All;
        /// <summary>
        /// Stays null when the static constructor skips provider creation, and the trace methods
        /// dereference it without a check; set TraceProvider before tracing in that case.
        /// </summary>
        private static ITraceProvider s_provider;
        /// <summary>
        /// Cached by SetProvider so that assigning null to TraceProvider can rebuild a default
        /// provider under the same module identity.
        /// </summary>
        private static string s_moduleName;
        private static string s_moduleGuid;

        /// <summary>
        /// <para>Gets the current category filter for this trace-module.</para>
        /// <para>This property is thread-safe.</para>
        /// <para>This property changes only if the TraceProvider property is set (or the module installer is used to set the CategoryFilter).</para>
        /// </summary>
        public static TraceCategoryIds CategoryFilter => s_categoryFilter;

        /// <summary>
        /// <para>Gets or sets the trace provider to use for message delivery (or, Null to reset).</para>
        /// <para>This property is not thread-safe.</para>
        /// </summary>
        public static ITraceProvider TraceProvider
        {
            get { return s_provider; }
            set
            {
                // Null means rebuild a default provider from the cached module name and guid
                // rather than store null, so the trace methods keep a provider to call.
                if (value == null)
                {
                    /* go back to default provider, if setting to Null */
                    ITraceProvider newProvider = TraceProviderFactory.CreateProvider(s_moduleName, s_moduleGuid, ChangeCategoryFilter);
                    // The name and guid caches are not refreshed here, unlike in SetProvider; they
                    // keep the values from the last SetProvider call.
                    Interlocked.Exchange(ref s_provider, newProvider);
                }
                else
                {
                    /* NOTE: we need to set the change-category-filter callback before setting the provider. */
                    if (s_provider is CtxTraceListener oldListener)
                        oldListener.SetChangeCategoryFilterCallback(null);

                    // The outgoing listener is detached first so it can no longer rewrite this
                    // module's filter, and the incoming one is attached before it is published, so
                    // no filter change slips through between the two steps.
                    if (value is CtxTraceListener newListener)
                        newListener.SetChangeCategoryFilterCallback(ChangeCategoryFilter);

                    // Interlocked.Exchange publishes the reference atomically, but the sequence as
                    // a whole is not atomic; two concurrent setters can interleave their callback
                    // changes.
                    Interlocked.Exchange(ref s_provider, value);
                }
            }
        }

        /// <summary>
        /// This event occurs when the trace-module's platform changes its trace-category filter.
        /// </summary>
        public static event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;

        /// <summary>
        /// Protected so the type serves only as a base; all members are static and keyed per
        /// TInstaller, so each installer type gets its own filter, provider and event.
        /// </summary>
        protected DebugTraceModule()
        {
        }

        /// <summary>
        /// <para>This sets up the trace provider to use the appropriate control mechanism for tracing activity.</para>
        /// </summary>
        static DebugTraceModule()
        {
            // When the factory flag is off, no provider is created and the module name and guid
            // stay null, so a later TraceProvider = null rebuilds from null values.
            if (TraceProviderFactory.InitStaticTraceModuleProviders)
            {
                // ChangeCategoryFilter is handed over before the provider exists, so the factory
                // can report an initial filter during creation; s_provider is still unassigned at
                // that moment.
                var provider = TraceProviderFactory.CreateProvider(typeof(TInstaller), ChangeCategoryFilter);
                SetProvider(provider);
            }
        }

        /// <summary>
        /// This method returns a new AppDomainForwarder setup to forward trace-messages to this module.
        /// </summary>
        public static ITraceProvider NewAppDomainForwarder()
        {
            // Wraps whatever provider is current at call time; replacing TraceProvider later does
            // not affect forwarders already created.
            return new AppDomainForwarder(s_provider);
        }

        /// <summary>
        /// Used only from the static constructor; assigning through the TraceProvider property
        /// would also rebuild on null and swap callbacks, which this does not.
        /// </summary>
        private static void SetProvider(ITraceProvider provider)
        {
            s_provider = provider;
            // Throws if provider is null, since ModuleName is read through the field just
            // assigned.
            s_moduleName = s_provider.ModuleName;
            s_moduleGuid = s_provider.ModuleGuid;
        }

        /// <summary>
        /// A null provider updates the filter silently; subscribers hear of a change only when a
        /// provider reports it.
        /// </summary>
        private static void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
            if (provider != null)
            {
                /* Raise categoryFilterChanged AFTER changing value of s_categoryFilter. */
                TraceCategoryIds oldCategoryFilter = s_categoryFilter;
                // The field is updated before raising the event, so handlers that read
                // CategoryFilter see the new value. The old value is captured first so the event
                // args carry both.
                s_categoryFilter = categoryFilter;
                OnCategoryFilterChanged(oldCategoryFilter, categoryFilter);
            }
            else
            {
                // The old and new values are not compared, so passing the same filter with a
                // non-null provider still raises the event.
                s_categoryFilter = categoryFilter;
            }
        }

        /// <summary>
        /// The sender is null because the module is static; handlers should read the old and new
        /// filters from the event args.
        /// </summary>
        private static void OnCategoryFilterChanged(TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
        {
            /* Raise the event. */
            CategoryFilterChanged?.Invoke(null, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));
        }

        #region Trace Methods -- Verbose

        /// <summary>
        /// Calls are removed at compile time unless DEBUG is defined, so neither the argument
        /// expressions nor the filter check run in release builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceVerbose(string message)
        {
            // Each category is a bit flag; a call passes only if its bit is set in the current
            // filter. For example, a filter of Warning | Error drops Verbose calls here without
            // formatting the message.
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(message);
        }

        /// <summary>
        /// With params, the args array is allocated at the call site before the filter check, so
        /// filtered-out calls still pay for it in DEBUG builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceVerbose(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(format, args);
        }

        #endregion Trace Methods -- Verbose

        #region Trace Methods -- Information

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceInformation(string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceInformation(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(format, args);
        }

        #endregion Trace Methods -- Information

        #region Trace Methods -- Warnings

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceWarning(string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceWarning(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(format, args);
        }

        #endregion Trace Methods -- Warnings

        #region Trace Methods -- Errors

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceError(string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceError(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(format, args);
        }

        #endregion Trace Methods -- Errors

        #region Trace Methods -- Entry -- Exit -- Entry/Exit

        /// <summary>
        /// This method is largely for tracing entry into methods/functions that don't have parameters/arguments, or where it's not important
        /// to the diagnostic story to capture the context of those arguments. For other scenarios, use the overloads that take a message format
        /// and args. This makes it easier to write code that captures the context of the arguments being tracked in trace entry/exit.
        /// </summary>
        /// <param name="message">Use the default, so as to have it auto-generate the name of the thing entering.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceEntry([CallerMemberName] string message = "")
        {
            // The Enter/Exit prefix is added here, so a provider receives "Enter: Foo" when called
            // from a method named Foo.
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit("Enter: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceEntry(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The prefix is joined to the format string, not to the formatted result, so
                // braces in the prefix would be read as format items.
                s_provider.TraceEntryExit("Enter: " + format, args);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceExit(string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit("Exit: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceExit(string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit("Exit: " + format, args);
            }
        }

        /// <summary>
        /// <para>The returned object should only be disposed of with 'using' or equivalent semantics. Calling 'Dispose' is usually enough.</para>
        /// <para>This method exists mostly for historical reasons. It is recommended that code favor the use of the other 'TraceEntry' method
        /// overloads that use a message/format string.</para>
        /// </summary>
        /// <example>
        /// <para>using (DebugTraceModule.TraceEntryExit()) { applicationCode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit([CallerMemberName] string message = "")
        {
            // Always returns null regardless of filter; using (null) is legal in C#, so the
            // documented using pattern still compiles and runs.
            return null;
        }

        /// <summary>
        /// <para>The returned object should only be disposed of with 'using' or equivalent semantics. Calling 'Dispose' is usually enough.</para>
        /// </summary>
        /// <example>
        /// <para>using (DebugTraceModule.TraceEntryExit("Executing {0} with args {1}", "myMethod", "123")) { applicationCode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(string format, [NotNull] params object[] args)
        {
            return null;
        }

        #endregion Trace Methods -- Entry -- Exit -- Entry/Exit

        #region Trace Methods -- Performance

        /// <summary>
        /// Returns an initially "started" Stopwatch object, starting the timing in-place with default stopping behavior.
        /// </summary>
        /// <example>
        /// <para>using (var timer = DebugTraceModule.TracePerformance("Repeated DerpFactoryName"))</para>
        /// <para>{ applicationcode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(string message)
        {
            // Always returns null, so callers must not dereference the result, for example to read
            // elapsed time.
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(string format, [NotNull] params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(PostStopAction postStopAction)
        {
            return null;
        }

        #endregion Trace Methods -- Performance


/* ================================================================================================================ */


        #region Trace Methods WITH Trace Context (TC)

        /* These Trace methods are used for writing trace messages that include the Trace Context. */

        #region Trace Methods -- Verbose

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceVerbose(TC traceContext, string message)
        {
            // The context is passed through unchanged; unlike TraceModuleEx, this module applies
            // no TC modifier.
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Verbose) != 0)
                s_provider.TraceVerbose(traceContext, format, args);
        }

        #endregion Trace Methods -- Verbose

        #region Trace Methods -- Information

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceInformation(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceInformation(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Information) != 0)
                s_provider.TraceInformation(traceContext, format, args);
        }

        #endregion Trace Methods -- Information

        #region Trace Methods -- Warnings

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceWarning(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceWarning(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Warning) != 0)
                s_provider.TraceWarning(traceContext, format, args);
        }

        #endregion Trace Methods -- Warnings

        #region Trace Methods -- Errors

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceError(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceError(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Error) != 0)
                s_provider.TraceError(traceContext, format, args);
        }

        #endregion Trace Methods -- Errors

        #region Trace Methods -- Entry -- Exit -- Entry/Exit

        /// <summary>
        /// This method is largely for tracing entry into methods/functions that don't have parameters/arguments, or where it's not important
        /// to the diagnostic story to capture the context of those arguments. For other scenarios, use the overloads that take a message format
        /// and args. This makes it easier to write code that captures the context of the arguments being tracked in trace entry/exit.
        /// </summary>
        /// <param name="message">Use the default, so as to have it auto-generate the name of the thing entering.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceEntry(TC traceContext, [CallerMemberName] string message = "")
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit(traceContext, "Enter: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceEntry(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit(traceContext, "Enter: " + format, args);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceExit(TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit(traceContext, "Exit: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public static void TraceExit(TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                s_provider.TraceEntryExit(traceContext, "Exit: " + format, args);
            }
        }

        /// <summary>
        /// <para>The returned object should only be disposed of with 'using' or equivalent semantics. Calling 'Dispose' is usually enough.</para>
        /// <para>This method exists mostly for historical reasons. It is recommended that code favor the use of the other 'TraceEntry' method
        /// overloads that use a message/format string.</para>
        /// </summary>
        /// <example>
        /// <para>using (DebugTraceModule.TraceEntryExit()) { applicationCode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            return null;
        }

        /// <summary>
        /// <para>The returned object should only be disposed of with 'using' or equivalent semantics. Calling 'Dispose' is usually enough.</para>
        /// </summary>
        /// <example>
        /// <para>using (DebugTraceModule.TraceEntryExit("Executing {0} with args {1}", "myMethod", "123")) { applicationCode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext, string format, [NotNull] params object[] args)
        {
            return null;
        }

        #endregion Trace Methods -- Entry -- Exit -- Entry/Exit

        #region Trace Methods -- Performance

        /// <summary>
        /// Returns an initially "started" Stopwatch object, starting the timing in-place with default stopping behavior.
        /// </summary>
        /// <example>
        /// <para>using (var timer = DebugTraceModule.TracePerformance("Repeated DerpFactoryName"))</para>
        /// <para>{ applicationcode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, string message)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, string format, [NotNull] params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance(TC traceContext, PostStopAction postStopAction)
        {
            return null;
        }

        #endregion Trace Methods -- Performance

        #endregion Trace Methods WITH Trace Context (TC)
    }
}
