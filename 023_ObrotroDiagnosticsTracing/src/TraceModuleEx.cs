using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using JetBrains.Annotations;

#pragma warning disable 1591

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// <para>Put likely only one instance of this in an assembly, unless you have a multi-provider scenario.</para>
    /// </summary>
    /// <example>Put this above a Trace-Module (derived from TraceModuleEx), like so.
    /// <para>[TraceModule("EXAMPLE")]</para>
    /// <para>public class MyExample : TraceModuleEx</para>
    /// <para>{}</para>
    /// </example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TraceModuleAttribute : Attribute
    {
        /// <summary>
        /// Nothing in the constructor checks for null despite NotNull, so the annotation only
        /// informs analyzers.
        /// </summary>
        [NotNull]
        public string ModuleName { get; private set; }

        /// <summary>
        /// <para>The default value gets set by the global assemblyinfo file in many cases, but not for SDK developers.</para>
        /// </summary>
        [NotNull]
        public string ModuleGuid { get; private set; }

        /// <summary>
        /// moduleGuid defaults to null even though it is marked NotNull; a null guid reaches the
        /// provider factory through the name-and-guid overloads.
        /// </summary>
        public TraceModuleAttribute([NotNull] string moduleName, [NotNull] string moduleGuid = null)
        {
            this.ModuleName = moduleName;
            this.ModuleGuid = moduleGuid;
        }
    }


    /// <summary>
    /// Think of this module as not much different in concept from Debug or System.Diagnostics.Trace. For the most part, it lets the code
    /// produce trace output, and serves as a wrapper to a trace-provider. The provider can be created from the module's name and guid,
    /// or from the type of a class carrying the TraceModuleAttribute, and can be replaced through the TraceProvider property.
    /// </summary>
    public class TraceModuleEx
    {
        /// <summary>
        /// Kept non-null by SetProvider's check and by the property setter rebuilding a default
        /// when given null.
        /// </summary>
        [NotNull]
        private ITraceProvider m_provider;
        /// <summary>
        /// Starts as All, so all categories pass until the provider reports a filter through
        /// ChangeCategoryFilter.
        /// </summary>
        private TraceCategoryIds m_categoryFilter = TraceCategoryIds.All;

        [NotNull]
        private string m_moduleName;

        [NotNull]
        private string m_moduleGuid;

        /// <summary>
        /// <para>May change at any time, as a result of ChangeCategoryFilter callback.</para>
        /// </summary>
        public TraceCategoryIds CategoryFilter => m_categoryFilter;

        /// <summary>
        /// <para>May change at any time, as a result of setting the property.</para>
        /// </summary>
        [NotNull]
        public ITraceProvider TraceProvider
        {
            get { return m_provider; }
            set
            {
                // A null assignment rebuilds a default provider from the cached name and guid, and
                // reuses the setting getter when a constructor supplied one.
                if (value == null)
                {
                    // When running with MEF, this case means the import was 'allowDefault'.
                    ITraceProvider newProvider = TraceProviderFactory.CreateProvider(m_moduleName, m_moduleGuid,
                                                                                     ChangeCategoryFilter,
                                                                                     m_settingGetter);
                    // The cached name and guid are left unchanged here; only SetProvider refreshes
                    // them.
                    Interlocked.Exchange(ref m_provider, newProvider);
                }
                else
                {
                    // NOTE: we need to set the callback prior to setting the provider.
                    if (m_provider is CtxTraceListener oldListener)
                        oldListener.SetChangeCategoryFilterCallback(null);

                    // The old listener is detached and the new one attached before the swap, so
                    // only the active provider drives this instance's filter.
                    if (value is CtxTraceListener newListener)
                        newListener.SetChangeCategoryFilterCallback(ChangeCategoryFilter);

                    // Each step is atomic, but the setter as a whole is not; concurrent setters
                    // can leave callbacks mismatched.
                    Interlocked.Exchange(ref m_provider, value);
                }
            }
        }

        /// <summary>
        /// <para>This property is not thread-safe.</para>
        /// </summary>
        [NotNull]
        public ITcModifier TcModifier
        {
            // Never null: the setter substitutes the shared no-op modifier, so trace calls can
            // call ModifyTc without a check.
            get { return m_tcModifier; }
            set { m_tcModifier = value ?? NullTcModifier.Singleton; }
        }

        /// <summary>
        /// This initializer runs before every constructor body, so the modifier is in place even if
        /// the factory calls ChangeCategoryFilter during construction.
        /// </summary>
        private ITcModifier m_tcModifier = NullTcModifier.Singleton;

        /// <summary>
        /// This event occurs when the category filter has changed.
        /// </summary>
        public event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;

        /// <summary>
        /// Never returns null despite CanBeNull, since it always constructs a new forwarder.
        /// </summary>
        [CanBeNull]
        public ITraceProvider NewAppDomainForwarder()
        {
            return new AppDomainForwarder(m_provider);
        }

        /// <summary>
        /// The parameterless form uses a NullProvider, so the instance is usable without
        /// configuration.
        /// </summary>
        public TraceModuleEx() : this(new NullProvider())
        {
        }

        /// <summary>
        /// Use this constructor to set up automatically creating the provider based on config file settings. Thus one won't have to import values from MEF.
        /// This will look for config settings with a prefix based on the class-name of the TraceModule class with AutoProviders=True.
        /// E.g. if the class name is "TraceEts", any properties will be looked for with a prefix of TraceEts_Provider_.
        /// </summary>
        /// <param name="traceModuleInstallerType">
        /// The type of the class that contains the TraceModuleAttribute. This is the trace-module name, which means the name in all-caps
        /// that appears in the trace output (TraceMon/TMS). It becomes a portion of the module's trace GUID as hashed by Obrotro's algorithm. 
        /// </param>
        public TraceModuleEx(Type traceModuleInstallerType)
        {
            // No setting getter is stored, so a later TraceProvider = null rebuilds without one.
            SetProvider(TraceProviderFactory.CreateProvider(traceModuleInstallerType, ChangeCategoryFilter));
        }

        /// <summary>
        /// Use this constructor to set up automatically creating the provider based on config file settings. Thus one won't have to import values from MEF.
        /// This will look for config settings with a prefix based on the class-name of the TraceModule class with AutoProviders=True.
        /// E.g. if the class name is "TraceEts", any properties will be looked for with a prefix of TraceEts_Provider_.
        /// </summary>
        /// <param name="traceModuleInstallerType">
        /// The type of the class that contains the TraceModuleAttribute. This is the trace-module name, which means the name in all-caps
        /// that appears in the trace output (TraceMon/TMS). It becomes a portion of the module's trace GUID as hashed by Obrotro's algorithm. 
        /// </param>
        /// <param name="settingGetter">
        /// The callback that gets the setting value for each key.
        /// </param>
        public TraceModuleEx(Type traceModuleInstallerType, SettingGetter settingGetter)
        {
            SetProvider(TraceProviderFactory.CreateProvider(traceModuleInstallerType, ChangeCategoryFilter, settingGetter));
            // Stored after SetProvider; a filter callback raised during creation runs before this
            // field is assigned.
            m_settingGetter = settingGetter;
        }

        public TraceModuleEx(string moduleName)
        {
            // A null guid is passed, which leaves it to the factory to derive or omit the module
            // guid.
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, null, ChangeCategoryFilter));
        }

        public TraceModuleEx(string moduleName, SettingGetter settingGetter)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, null, ChangeCategoryFilter, settingGetter));
            m_settingGetter = settingGetter;
        }

        public TraceModuleEx(string moduleName, string moduleGuid)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, moduleGuid, ChangeCategoryFilter));
        }

        /// <param name="settingGetter">
        /// The callback that gets the setting value for each key.
        /// </param>
        public TraceModuleEx(string moduleName, string moduleGuid, SettingGetter settingGetter)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, moduleGuid, ChangeCategoryFilter, settingGetter));
            m_settingGetter = settingGetter;
        }

        public TraceModuleEx(ITraceProvider provider)
        {
            // A null provider throws ArgumentNullException, unlike the property setter, which
            // substitutes a default.
            SetProvider(provider);
        }

        protected readonly SettingGetter m_settingGetter;

        protected void SetProvider([NotNull] ITraceProvider provider)
        {
            // This check is what keeps m_provider, m_moduleName and m_moduleGuid's source
            // non-null.
            if (provider == null)
                throw new ArgumentNullException("provider");
            
            m_provider = provider;
            m_moduleName = m_provider.ModuleName;
            m_moduleGuid = m_provider.ModuleGuid;
        }

        /// <summary>
        /// Protected so derived modules can hand the same callback to providers they create.
        /// </summary>
        protected void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
            if (provider != null)
            {
                /* Raise categoryFilterChanged AFTER changing value of m_categoryFilter. */
                TraceCategoryIds oldCategoryFilter = m_categoryFilter;
                // The filter is assigned before raising the event so overrides and handlers
                // observe the new value; the event fires even when the value is unchanged.
                m_categoryFilter = categoryFilter;
                OnCategoryFilterChanged(oldCategoryFilter, categoryFilter);
            }
            else
            {
                // A null provider means a silent update with no event.
                m_categoryFilter = categoryFilter;
            }
        }

        /// <summary>
        /// This is a generalized handler for category filter change event.  Override and use to implement whatever response a TraceModuleEx
        /// class may want to provide, such as dynamically altering the verbiage in trace-context (TC) messages etc.
        /// </summary>
        protected virtual void OnCategoryFilterChanged(TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
        {
            /* Raise the event. */
            CategoryFilterChanged?.Invoke(this, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));

        }

        #region Trace Methods WITH Trace Context (TC)
        #region Trace Methods -- Verbose

        /// <summary>
        /// Compiled out unless TRACE is defined, so unlike the debug module these calls remain in
        /// typical release builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceVerbose(TC traceContext, string message)
        {
            // The modifier runs only after the filter passes, so filtered-out calls do not pay for
            // context rewriting.
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
                m_provider.TraceVerbose(m_tcModifier.ModifyTc(traceContext), message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
                m_provider.TraceVerbose(m_tcModifier.ModifyTc(traceContext), format, args);
        }

        #endregion Trace Methods -- Verbose

        #region Trace Methods -- Information

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceInformation(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
                m_provider.TraceInformation(m_tcModifier.ModifyTc(traceContext), message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
                m_provider.TraceInformation(m_tcModifier.ModifyTc(traceContext), format, args);
        }

        #endregion Trace Methods -- Information

        #region Trace Methods -- Warnings

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceWarning(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
                m_provider.TraceWarning(m_tcModifier.ModifyTc(traceContext), message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
                m_provider.TraceWarning(m_tcModifier.ModifyTc(traceContext), format, args);
        }

        #endregion Trace Methods -- Warnings

        #region Trace Methods -- Errors

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceError(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
                m_provider.TraceError(m_tcModifier.ModifyTc(traceContext), message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
                m_provider.TraceError(m_tcModifier.ModifyTc(traceContext), format, args);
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
        [Conditional("TRACE")]
        public void TraceEntry(TC traceContext, [CallerMemberName] string message = "")
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(m_tcModifier.ModifyTc(traceContext), "Enter: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceEntry(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(m_tcModifier.ModifyTc(traceContext), "Enter: " + format, args);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceExit(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(m_tcModifier.ModifyTc(traceContext), "Exit: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("TRACE")]
        public void TraceExit(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(m_tcModifier.ModifyTc(traceContext), "Exit: " + format, args);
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
        public EntryExitTracker TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            // Entry is traced at once, and exit is left to disposal of the returned tracker; when
            // the category is off, null is returned and a using block tolerates it.
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The modified context is kept so the exit record carries the same context as the
                // entry record.
                traceContext = m_tcModifier.ModifyTc(traceContext);
                m_provider.TraceEntryExit(traceContext, "Enter: " + message);
                // Gets the raw message, without the "Enter: " prefix, so the tracker can add its
                // own exit prefix.
                return new TraceProviderEntryExit(m_provider, traceContext, message);
            }
            return null;
        }

        /// <summary>
        /// <para>The returned object should only be disposed of with 'using' or equivalent semantics. Calling 'Dispose' is usually enough.</para>
        /// </summary>
        /// <example>
        /// <para>using (DebugTraceModule.TraceEntryExit("Executing {0} with args {1}",
        ///                "myMethod", "123")) { applicationCode(); }</para>
        /// </example>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit(TC traceContext, string format, [NotNull] params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // Formatted once with invariant culture, so entry and exit lines agree regardless
                // of the thread's culture; a malformed format throws FormatException here.
                string message = string.Format(CultureInfo.InvariantCulture, format, args);
                traceContext = m_tcModifier.ModifyTc(traceContext);
                m_provider.TraceEntryExit(traceContext, "Enter: " + message);
                return new TraceProviderEntryExit(m_provider, traceContext, message);
            }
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
        public PerformanceTracker TracePerformance(TC traceContext, string message)
        {
            // Performance has its own bit, separate from EntryExit; with it cleared, the caller
            // gets null and no timing happens.
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, m_tcModifier.ModifyTc(traceContext), message);
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(TC traceContext, string format, [NotNull] params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, m_tcModifier.ModifyTc(traceContext), format, args);
            return null;
        }

        /// <summary>
        /// Hands the stop behavior to the stopwatch instead of a message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(TC traceContext, PostStopAction postStopAction)
        {
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, m_tcModifier.ModifyTc(traceContext), postStopAction);
            return null;
        }

        #endregion Trace Methods -- Performance
        #endregion Trace Methods
    }
}
