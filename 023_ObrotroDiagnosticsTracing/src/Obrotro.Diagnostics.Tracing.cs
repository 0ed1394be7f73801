/*
 * Provides two tracing front ends that filter events by category and forward them to an
 * ITraceProvider. DebugTraceModuleEx is an instance object whose void trace calls exist only in
 * DEBUG builds. TraceModuleEx<TInstaller> keeps all of its state in statics, one set for each
 * closed installer type, and its void trace calls exist only in TRACE builds. Each trace call
 * tests one category bit against the current filter, runs the trace context through the TC
 * modifier, and hands the result to the provider. A provider reports filter changes back through a
 * ChangeCategoryFilter callback, and the static module then raises CategoryFilterChanged.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    public class DebugTraceModuleEx
    {
        #region Fields

        /// <summary>
        /// Read by every trace method without a null check, so it must be assigned through
        /// TraceProvider before any call whose category passes the filter.
        /// </summary>
        private ITraceProvider m_provider;
        /// <summary>
        /// Passed with m_moduleGuid to TraceProviderFactory when TraceProvider is set to null, so
        /// they decide which provider gets built.
        /// </summary>
        private string m_moduleName;
        private string m_moduleGuid;
        /// <summary>
        /// Assigned only by the constructors that take a SettingGetter. It is otherwise left null
        /// and is passed on to the factory when a provider is rebuilt.
        /// </summary>
        private readonly SettingGetter m_settingGetter;
        /// <summary>
        /// Never null, because the TcModifier setter swaps null for NullTcModifier.Singleton. That
        /// lets the trace methods call ModifyTc unconditionally.
        /// </summary>
        private ITcModifier m_tcModifier = NullTcModifier.Singleton;
        /// <summary>
        /// Starts as All, so with this value every category test in the trace methods passes.
        /// </summary>
        private TraceCategoryIds m_categoryFilter = TraceCategoryIds.All;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Specifies the type of tracing events to process. By default all of the tracing categories are processed.
        /// </summary>
        public TraceCategoryIds CategoryFilter
        {
            get
            {
                return m_categoryFilter;
            }
        }

        // Accessors for Provider.
        public ITraceProvider TraceProvider
        {
            get {
                return m_provider; 
            }

            // A null value builds a fresh provider from the stored module name, guid and setting
            // getter. A non-null value moves the filter callback from the old listener to the new
            // one before the swap.
            set
            {
                if ( value == null )
                {
                    ITraceProvider provider = TraceProviderFactory.CreateProvider( m_moduleName,
                                                                                     m_moduleGuid,
                                                                                     new ChangeCategoryFilter( ChangeCategoryFilter),
                                                                                     m_settingGetter);

                    Interlocked.Exchange( ref m_provider, provider);
                }
                else
                {
                    // Detaching first stops the provider being replaced from calling back into
                    // this module after the new one takes over.
                    CtxTraceListener cl = m_provider as CtxTraceListener;

                    if ( cl != null )
                    {
                        cl.SetChangeCategoryFilterCallback( null);
                    }

                    cl = value as CtxTraceListener;

                    if ( cl != null )
                    {
                        cl.SetChangeCategoryFilterCallback( new ChangeCategoryFilter( this.ChangeCategoryFilter));
                    }

                    // Interlocked.Exchange replaces the reference in one atomic step, so a
                    // concurrent reader sees either the old or the new provider, never a partial
                    // write.
                    Interlocked.Exchange( ref m_provider, value);
                }
            }
        }

        public ITcModifier TcModifier { 
            [MethodImpl( MethodImplOptions.AggressiveInlining)] get { return m_tcModifier; }
            // Null is turned into the shared no-op modifier, so reading TcModifier never yields
            // null.
            [MethodImpl( MethodImplOptions.AggressiveInlining)] set { m_tcModifier = (value != null) ? value : NullTcModifier.Singleton; }
        }
        #endregion //-- Properties
    
        #region Events
        /// <summary>
        /// Notifies some other code that a category filter change occurred.
        /// </summary>
        public event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;
        #endregion //-- Events
    

        #region Methods
        public ITraceProvider NewAppDomainForwarder()
        {
            return new NullProvider();
        }
        #endregion

        #region Constructors
        public DebugTraceModuleEx()
        {
            m_moduleGuid = null;
            m_moduleName = null;
        }
        public DebugTraceModuleEx( Type traceModuleInstallerType) { }
        public DebugTraceModuleEx( Type traceModuleInstallerType, SettingGetter settingGetter)
        {
            m_settingGetter = settingGetter;
        }
        public DebugTraceModuleEx( string moduleName) { }
        public DebugTraceModuleEx( string moduleName, SettingGetter settingGetter)
        {
            m_settingGetter = settingGetter;
        }
        public DebugTraceModuleEx( string moduleName, string moduleGuid) { }
        public DebugTraceModuleEx( string moduleName, string moduleGuid, SettingGetter settingGetter)
        {
            m_settingGetter = settingGetter;
        }

        public DebugTraceModuleEx( ITraceProvider provider) { }
        #endregion


        // This is needed to callback when the category filter is changed.
        private void ChangeCategoryFilter( ITraceProvider provider, TraceCategoryIds categoryFilter) { }
    
        // Called when the category filter has been changed.
        protected virtual void OnCategoryFilterChanged( TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
        {
            EventHandler<CategoryFilterChangedEventArgs> handler = CategoryFilterChanged;
            if (handler != null)
                handler(this, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));
        }

        /// <summary>
        /// Conditional("DEBUG") removes calls to these methods from callers compiled without DEBUG,
        /// including evaluation of their arguments. The bitwise AND with one category flag is
        /// non-zero only when that category is enabled in m_categoryFilter.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceVerbose( TC traceContext, string message) { if ( (m_categoryFilter & TraceCategoryIds.Verbose) != 0x0) { m_provider.TraceVerbose( m_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceVerbose( TC traceContext, string format, params object[] args) { if ( (m_categoryFilter & TraceCategoryIds.Verbose) != 0x0) { m_provider.TraceVerbose( m_tcModifier.ModifyTc( traceContext), format, args); } }


        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceInformation( TC traceContext, string message) { if ( (m_categoryFilter & TraceCategoryIds.Information) != 0x0) { m_provider.TraceInformation( m_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceInformation( TC traceContext, string format, params object[] args) { if ( (m_categoryFilter & TraceCategoryIds.Information) != 0x0) { m_provider.TraceInformation( m_tcModifier.ModifyTc( traceContext), format, args); } }


        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceWarning( TC traceContext, string message) { if ( (m_categoryFilter & TraceCategoryIds.Warning) != 0x0) { m_provider.TraceWarning( m_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceWarning( TC traceContext, string format, params object[] args) { if ( (m_categoryFilter & TraceCategoryIds.Warning) != 0x0) { m_provider.TraceWarning( m_tcModifier.ModifyTc( traceContext), format, args); } }


        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceError( TC traceContext, string message) { if ( (m_categoryFilter & TraceCategoryIds.Error) != 0x0) { m_provider.TraceError( m_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceError( TC traceContext, string format, params object[] args) { if ( (m_categoryFilter & TraceCategoryIds.Error) != 0x0) { m_provider.TraceError( m_tcModifier.ModifyTc( traceContext), format, args); } }

        /// <summary>
        /// CallerMemberName fills message with the calling member's name when it is omitted, so a
        /// call from a method named Load traces "Enter: Load".
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceEntry( TC traceContext, [CallerMemberName] string message = "") { if ( (m_categoryFilter & TraceCategoryIds.EntryExit) != 0x0) { m_provider.TraceEntryExit( m_tcModifier.ModifyTc( traceContext), "Enter: " + message); } }

        /// <summary>
        /// "Enter: " is prefixed to the format string itself, and the provider then formats it with
        /// args.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceEntry( TC traceContext, string format, params object[] args) { if ( (m_categoryFilter & TraceCategoryIds.EntryExit) != 0x0) { m_provider.TraceEntryExit( m_tcModifier.ModifyTc( traceContext), "Enter: " + format, args); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceExit( TC traceContext, string message) { if ( (m_categoryFilter & TraceCategoryIds.EntryExit) != 0x0) { m_provider.TraceEntryExit( m_tcModifier.ModifyTc( traceContext), "Exit: " + message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "DEBUG")]
        public void TraceExit( TC traceContext, string format, params object[] args) { if ( (m_categoryFilter & TraceCategoryIds.EntryExit) != 0x0) { m_provider.TraceEntryExit( m_tcModifier.ModifyTc( traceContext), "Exit: " + format, args); } }

        /// <summary>
        /// Not marked Conditional because the language allows that attribute only on methods
        /// returning void, and this one returns a tracker.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit( TC traceContext, [CallerMemberName] string message = "")
        {
            return null;
        }

        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit( TC traceContext, string format, params object[] args)
        {
            return null;
        }

        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance( TC traceContext, string message) { return null; }

        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance( TC traceContext, string format, params object[] args) { return null; }

        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance( TC traceContext, PostStopAction postStopAction) { return null; }
    }

    /// <summary>
    /// All state below is static, and C# keeps a separate copy of static fields for each closed
    /// generic type. TraceModuleEx&lt;A&gt; and TraceModuleEx&lt;B&gt; therefore have independent
    /// providers, filters and events.
    /// </summary>
    [CLSCompliant( false)]
    public class TraceModuleEx<TInstaller> where TInstaller : TraceModuleInstaller
    {

        #region Properties
        /// <summary>
        /// Specifies the type of tracing events to process. By default all of the tracing categories are processed.
        /// </summary>
        public static TraceCategoryIds CategoryFilter
        {
            get
            {
                return s_categoryFilter;
            }
        }

        // Accessors for Provider.
        public static ITraceProvider TraceProvider
        {
            get {
                return s_provider;
            }

            // Same replacement logic as the instance module, except that the callback delegate is
            // cached in s_CategoryFilterDelegate and no setting getter is passed to the factory.
            set
            {
                if ( value == null )
                {
                    // The ?? assignment creates the delegate on first use and reuses it
                    // afterwards, so the factory and every listener receive the same delegate
                    // instance.
                    ITraceProvider provider = TraceProviderFactory.CreateProvider( s_moduleName,
                                                                                     s_moduleGuid,
                                                                                     s_CategoryFilterDelegate
                                                                                         ?? (s_CategoryFilterDelegate = new ChangeCategoryFilter( ChangeCategoryFilter)));

                    Interlocked.Exchange( ref s_provider, provider);
                }
                else
                {
                    CtxTraceListener cl;

                    // The old listener is unhooked before the new one is hooked, so only the
                    // active provider can change s_categoryFilter.
                    cl = s_provider as CtxTraceListener;
                    if ( cl != null )
                    {
                        cl.SetChangeCategoryFilterCallback( null);
                    }

                    cl = value as CtxTraceListener;
                    if ( cl != null )
                    {
                        cl.SetChangeCategoryFilterCallback( s_CategoryFilterDelegate
                                                                ?? ( s_CategoryFilterDelegate = new ChangeCategoryFilter( ChangeCategoryFilter)));
                    }

                    Interlocked.Exchange( ref s_provider, value);
                }
            }
        }

        /// <summary>
        /// Created lazily by the TraceProvider setter. The static constructor builds its own
        /// separate delegate instead of using this field.
        /// </summary>
        private static ChangeCategoryFilter s_CategoryFilterDelegate;

        public static ITcModifier TcModifier {
            [MethodImpl( MethodImplOptions.AggressiveInlining)] get { return s_tcModifier; }
            [MethodImpl( MethodImplOptions.AggressiveInlining)] set { s_tcModifier = (value != null) ? value : NullTcModifier.Singleton; }
        }
        #endregion //-- Properties
    
        #region Events
        /// <summary>
        /// Notifies some other code that a category filter change occurred.
        /// </summary>
        public static event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;
        #endregion Events

        #region Fields
        // Holds the current category filter.
        private static TraceCategoryIds s_categoryFilter = TraceCategoryIds.All;
        // Holds the current provider.
        private static ITraceProvider   s_provider;

        /// <summary>
        /// Kept non-null by the TcModifier setter, which maps null to NullTcModifier.Singleton.
        /// </summary>
        private static ITcModifier      s_tcModifier = NullTcModifier.Singleton;

        /// <summary>
        /// Filled only by SetProvider from the provider's own ModuleName and ModuleGuid. They stay
        /// null if the static constructor did not create a provider.
        /// </summary>
        private static string           s_moduleName;
        private static string           s_moduleGuid;
        #endregion Fields

        #region Methods
        /// <summary>
        /// The forwarder is built around whatever provider s_provider holds at the moment of this
        /// call.
        /// </summary>
        public static ITraceProvider NewAppDomainForwarder()
        {
            return new AppDomainForwarder( s_provider);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once per closed generic type, before the first access to its statics. When
        /// InitStaticTraceModuleProviders is false, s_provider stays null until TraceProvider is
        /// assigned.
        /// </summary>
        static TraceModuleEx()
        {
            if ( TraceProviderFactory.InitStaticTraceModuleProviders == true)
            {
                SetProvider( TraceProviderFactory.CreateProvider( typeof( TInstaller), new ChangeCategoryFilter( ChangeCategoryFilter)));
            }
        }

        protected TraceModuleEx()
        {
        }
        #endregion


        // Set the provider as well as the module name and guid.
        private static void SetProvider( ITraceProvider provider)
        {
            // The provider must not be null, because its ModuleName and ModuleGuid are read right
            // away. Caching them lets a later TraceProvider = null rebuild a provider under the
            // same identity.
            s_provider = provider;
            s_moduleName = s_provider.ModuleName;
            s_moduleGuid = s_provider.ModuleGuid;
        }

        // This is needed to callback when the category filter is changed.
        private static void ChangeCategoryFilter( ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
            if ( provider != null )
            {
                // The old value is captured before the overwrite so that the event can report both
                // values.
                var om = s_categoryFilter;
                s_categoryFilter = categoryFilter;
                OnCategoryFilterChanged( om, categoryFilter);
            }
            else
            {
                s_categoryFilter = categoryFilter;
            }
        }
    
        // Called when the category filter has been changed.
        private static void OnCategoryFilterChanged( TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
        {
            // The local copy guards against the handler list becoming null after the test. The
            // sender is null because no instance exists.
            EventHandler<CategoryFilterChangedEventArgs> handler = CategoryFilterChanged;
            if (handler != null)
                handler(null, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));
        }

        /// <summary>
        /// Conditional("TRACE") removes these calls, and their argument evaluation, from callers
        /// built without TRACE. Each method reads s_categoryFilter and s_provider at call time, so
        /// a provider replacement takes effect on the next call.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceVerbose( TC traceContext, string message) { if ( (s_categoryFilter & TraceCategoryIds.Verbose) != 0x0) { s_provider.TraceVerbose( s_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceVerbose( TC traceContext, string format, params object[] args) { if ( (s_categoryFilter & TraceCategoryIds.Verbose) != 0x0) { s_provider.TraceVerbose( s_tcModifier.ModifyTc( traceContext), format, args); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceInformation( TC traceContext, string message) { if ( (s_categoryFilter & TraceCategoryIds.Information) != 0x0) { s_provider.TraceInformation( s_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceInformation( TC traceContext, string format, params object[] args) { if ( (s_categoryFilter & TraceCategoryIds.Information) != 0x0) { s_provider.TraceInformation( s_tcModifier.ModifyTc( traceContext), format, args); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceWarning( TC traceContext, string message) { if ( (s_categoryFilter & TraceCategoryIds.Warning) != 0x0) { s_provider.TraceWarning( s_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceWarning( TC traceContext, string format, params object[] args) { if ( (s_categoryFilter & TraceCategoryIds.Warning) != 0x0) { s_provider.TraceWarning( s_tcModifier.ModifyTc( traceContext), format, args); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceError( TC traceContext, string message) { if ( (s_categoryFilter & TraceCategoryIds.Error) != 0x0) { s_provider.TraceError( s_tcModifier.ModifyTc( traceContext), message); } }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceError( TC traceContext, string format, params object[] args) { if ( (s_categoryFilter & TraceCategoryIds.Error) != 0x0) { s_provider.TraceError( s_tcModifier.ModifyTc( traceContext), format, args); } }

        /// <summary>
        /// message defaults to the caller's member name through CallerMemberName. For example, a
        /// call from Save emits "Enter: Save".
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceEntry( TC traceContext, [CallerMemberName] string message = "")
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0x0)
            {
                s_provider.TraceEntryExit( s_tcModifier.ModifyTc( traceContext), "Enter: " + message);
            }
        }

        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceEntry( TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0x0)
            {
                s_provider.TraceEntryExit( s_tcModifier.ModifyTc( traceContext), "Enter: " + format, args);
            }
        }


        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceExit( TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0x0)
            {
                s_provider.TraceEntryExit( s_tcModifier.ModifyTc( traceContext), "Exit: " + message);
            }
        }
        
        [MethodImpl( MethodImplOptions.AggressiveInlining), Conditional( "TRACE")]
        public static void TraceExit( TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0x0)
            {
                s_provider.TraceEntryExit( s_tcModifier.ModifyTc( traceContext), "Exit: " + format, args);
            }
        }


        /// <summary>
        /// Returns null when EntryExit is disabled, so callers must tolerate null. A using
        /// statement over a null resource is legal in C# and simply skips disposal.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit( TC traceContext, [CallerMemberName] string message = "")
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0x0)
            {
                // The context is modified once and then shared by the entry trace and the tracker,
                // so both report the same context.
                traceContext = s_tcModifier.ModifyTc( traceContext);
                s_provider.TraceEntryExit( traceContext,  "Enter: " + message);
                // The tracker receives the bare message without the "Enter: " prefix.
                return new TraceProviderEntryExit( s_provider, traceContext, message);
            }

            return null;
        }

        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit( TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.EntryExit) != 0x0)
            {
                // Unlike TraceEntry, the format string is expanded here with the invariant culture
                // before "Enter: " is added. The tracker therefore gets the finished text. For
                // example, format "Load {0}" with args { 3 } yields "Enter: Load 3" and a tracker
                // holding "Load 3".
                string message = String.Format( System.Globalization.CultureInfo.InvariantCulture, format, args);
                traceContext = s_tcModifier.ModifyTc( traceContext);
                s_provider.TraceEntryExit( traceContext,  "Enter: " + message);
                return new TraceProviderEntryExit( s_provider, traceContext, message);
            }

            return null;
        }


        /// <summary>
        /// Returns a TraceProviderStopwatch bound to the current provider and the modified context
        /// when the Performance bit is set, and null otherwise. Like TraceEntryExit, it is not
        /// Conditional because it returns a value.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance( TC traceContext, string message)
        {
            if ((s_categoryFilter & TraceCategoryIds.Performance) != 0x0)
            {
                return new TraceProviderStopwatch( s_provider, s_tcModifier.ModifyTc( traceContext), message);
            }

            return null;
        }

        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance( TC traceContext, string format, params object[] args)
        {
            if ((s_categoryFilter & TraceCategoryIds.Performance) != 0x0)
            {
                return new TraceProviderStopwatch( s_provider, s_tcModifier.ModifyTc( traceContext), format, args);
            }

            return null;
        }

        /// <summary>
        /// This overload passes a PostStopAction to the stopwatch in place of a message.
        /// </summary>
        [MethodImpl( MethodImplOptions.AggressiveInlining)]
        public static PerformanceTracker TracePerformance( TC traceContext, PostStopAction postStopAction)
        {
            if ((s_categoryFilter & TraceCategoryIds.Performance) != 0x0)
            {
                return new TraceProviderStopwatch( s_provider, s_tcModifier.ModifyTc( traceContext), postStopAction);
            }

            return null;
        }
    }
}
