/*
 * Wraps an ITraceProvider and forwards trace calls to it after testing a per-module category bit
 * mask. Each void Trace method ANDs m_categoryFilter with one TraceCategoryIds flag and calls the
 * provider only when the result is nonzero. Those methods carry Conditional("DEBUG"), so calls
 * from code built without DEBUG vanish together with their argument expressions. A provider is
 * installed through the TraceProvider setter, which either builds one with TraceProviderFactory or
 * accepts the caller's, and moves the ChangeCategoryFilter callback onto it when it is a
 * CtxTraceListener. The overloads taking a traceContext mirror the plain ones and hand that
 * context to the provider.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;

#pragma warning disable 0168

namespace Obrotro.Diagnostics.Tracing
{
    public class DebugTraceModule
    {
        /// <summary>
        /// Starts as All, so every category passes the bit test until something changes it. Every
        /// tracing method reads it without a lock; if the filter lacks the Verbose bit, (filter
        /// &amp; Verbose) is zero and TraceVerbose does nothing.
        /// </summary>
        private TraceCategoryIds m_categoryFilter = TraceCategoryIds.All;

        /// <summary>
        /// Target of every forwarded trace call and dereferenced without a null check, so a
        /// provider must be installed through TraceProvider before any category that passes the
        /// filter is traced in a DEBUG build.
        /// </summary>
        private ITraceProvider m_provider;
        /// <summary>
        /// The name and guid are handed to TraceProviderFactory when TraceProvider is set to null.
        /// </summary>
        private string m_moduleName;
        private string m_moduleGuid;
        /// <summary>
        /// Readonly, so only constructors can assign it; the ones without a SettingGetter parameter
        /// leave it null. The TraceProvider setter passes it on to the factory.
        /// </summary>
        private readonly SettingGetter m_settingGetter;

        /// <summary>
        /// Gets the cateogry filter.
        /// </summary>
        /// <remarks>
        /// This always returns a value even for debug disable builds.
        /// </remarks>
        public TraceCategoryIds CategoryFilter
        {
            get { return m_categoryFilter; }
        }

        /// <summary>
        /// Gets or sets the trace provider.
        /// </summary>
        public ITraceProvider TraceProvider
        {
            get { return m_provider; }
            set
            {
                // Null means "build a default": the factory receives this module's name and guid,
                // the ChangeCategoryFilter callback and the setting getter.
                if (value == null)
                {
                    var p = TraceProviderFactory.CreateProvider(m_moduleName, m_moduleGuid, ChangeCategoryFilter,
                        m_settingGetter, null);
                    // Interlocked.Exchange swaps the reference with a full memory fence, so
                    // tracing threads that read m_provider without a lock pick up the new
                    // provider.
                    Interlocked.Exchange(ref m_provider, p);
                }
                else
                {
                    // The outgoing listener's callback is cleared first, so it can no longer reach
                    // ChangeCategoryFilter on this module once replaced; a provider that is not a
                    // CtxTraceListener has no callback to clear.
                    var oldListener = m_provider as CtxTraceListener;
                    if (oldListener != null)
                    {
                        oldListener.SetChangeCategoryFilterCallback(null);
                    }

                    // Only a CtxTraceListener receives the callback; other providers are installed
                    // without one.
                    var newListener = value as CtxTraceListener;
                    if (newListener != null)
                    {
                        newListener.SetChangeCategoryFilterCallback(ChangeCategoryFilter);
                    }

                    // The swap comes after the callbacks are moved, so by the time tracers see the
                    // new provider its callback is already attached.
                    Interlocked.Exchange(ref m_provider, value);
                }
            }
        }

        /// <summary>
        /// Indicates that the category filter has been changed.
        /// </summary>
        public event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;

        /// <summary>
        /// Builds a fresh NullProvider on each call, independent of m_provider and of the filter.
        /// </summary>
        public ITraceProvider NewAppDomainForwarder()
        {
            return new NullProvider();
        }

        #region Constructors

        public DebugTraceModule()
        {
            m_moduleGuid = null;
            m_moduleName = null;
        }

        public DebugTraceModule(Type traceModuleInstallerType)
        {
        }

        public DebugTraceModule(Type traceModuleInstallerType, SettingGetter settingGetter)
        {
            m_settingGetter = settingGetter;
        }

        public DebugTraceModule(string moduleName)
        {
        }

        public DebugTraceModule(string moduleName, SettingGetter settingGetter)
        {
            m_settingGetter = settingGetter;
        }

        public DebugTraceModule(string moduleName, string moduleGuid)
        {
        }

        public DebugTraceModule(string moduleName, string moduleGuid, SettingGetter settingGetter)
        {
            m_settingGetter = settingGetter;
        }

        public DebugTraceModule(ITraceProvider provider)
        {
        }

        #endregion

        /// <summary>
        /// Its signature matches the callback that the TraceProvider setter hands to
        /// TraceProviderFactory and to CtxTraceListener.
        /// </summary>
        private void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
        }

        /// <summary>
        /// Raising the CategoryFilterChanged event
        /// </summary>
        protected virtual void OnCategoryFilterChanged(TraceCategoryIds oldCategoryFilter,
            TraceCategoryIds newCategoryFilter)
        {
            // The ?. operator reads the event delegate once, so a handler removed on another
            // thread between the check and the call cannot cause a null dereference. Overriders
            // should call the base method, or subscribers are not notified.
            CategoryFilterChanged?.Invoke(this,
                new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));
        }

        #region Tracing

        #region String

        /// <summary>
        /// Conditional("DEBUG") strips calls, arguments included, from callers compiled without the
        /// DEBUG symbol. In DEBUG builds the filter test runs first, so a disabled category costs
        /// one AND and a branch. The same pattern repeats for each category below.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceVerbose(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
            {
                m_provider.TraceVerbose(message);
            }
        }

        /// <summary>
        /// The format and args reach the provider unformatted, so a call rejected by the filter
        /// does no string formatting here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceVerbose(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
            {
                m_provider.TraceVerbose(format, args);
            }
        }


        /// <summary>
        /// Same gate as TraceVerbose, keyed on the Information bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceInformation(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
            {
                m_provider.TraceInformation(message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceInformation(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
            {
                m_provider.TraceInformation(format, args);
            }
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceWarning(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
            {
                m_provider.TraceWarning(message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceWarning(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
            {
                m_provider.TraceWarning(format, args);
            }
        }


        /// <summary>
        /// Error has its own bit like every other category, so clearing Error in the filter
        /// suppresses errors too; no category bypasses the test.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceError(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
            {
                m_provider.TraceError(message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceError(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
            {
                m_provider.TraceError(format, args);
            }
        }


        #region EntryExit without EntryExitTracker

        /// <summary>
        /// [CallerMemberName] fills message with the calling member's name when the argument is
        /// omitted, so a bare TraceEntry() inside Save produces "Enter: Save". Entry and exit share
        /// the EntryExit bit and a single provider method.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceEntry([CallerMemberName] string message = "")
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit("Enter: " + message);
            }
        }

        /// <summary>
        /// The prefix is joined to the format string, not to the formatted text, so placeholders
        /// keep their indices: "{0} items" with args {3} reaches the provider as "Enter: {0} items"
        /// plus the same args.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceEntry(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit("Enter: " + format, args);
            }
        }


        /// <summary>
        /// Unlike TraceEntry there is no CallerMemberName default, so callers must pass the text
        /// themselves; "Exit: " is prefixed the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceExit(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit("Exit: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceExit(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit("Exit: " + format, args);
            }
        }

        #endregion EntryExit without EntryExitTracker

        /// <summary>
        /// No Conditional attribute here, because the language allows it only on void methods;
        /// calls to this and the other tracker-returning methods therefore stay in every build.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit([CallerMemberName] string message = "")
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit(string format, params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(string message)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(string format, params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(PostStopAction postStopAction)
        {
            return null;
        }

        #endregion

        #region TraceContext

        /// <summary>
        /// traceContext is forwarded unchanged to the provider overload of the same name, and the
        /// filter test matches the overload without it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceVerbose(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
            {
                m_provider.TraceVerbose(traceContext, message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
            {
                m_provider.TraceVerbose(traceContext, format, args);
            }
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceInformation(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
            {
                m_provider.TraceInformation(traceContext, message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
            {
                m_provider.TraceInformation(traceContext, format, args);
            }
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceWarning(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
            {
                m_provider.TraceWarning(traceContext, message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
            {
                m_provider.TraceWarning(traceContext, format, args);
            }
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceError(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
            {
                m_provider.TraceError(traceContext, message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
            {
                m_provider.TraceError(traceContext, format, args);
            }
        }


        #region EntryExit without EntryExitTracker

        /// <summary>
        /// As with TraceEntry above, omitting message supplies the caller's member name. It follows
        /// traceContext because optional parameters must come last.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceEntry(TC traceContext, [CallerMemberName] string message = "")
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(traceContext, "Enter: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceEntry(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(traceContext, "Enter: " + format, args);
            }
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceExit(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(traceContext, "Exit: " + message);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [Conditional("DEBUG")]
        public void TraceExit(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(traceContext, "Exit: " + format, args);
            }
        }

        #endregion EntryExit without EntryExitTracker

        /// <summary>
        /// It returns a value, so like the context-free TraceEntryExit it cannot be Conditional.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(TC traceContext, string message)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(TC traceContext, string format, params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PerformanceTracker TracePerformance(TC traceContext, PostStopAction postStopAction)
        {
            return null;
        }

        #endregion

        #endregion
    }
}
