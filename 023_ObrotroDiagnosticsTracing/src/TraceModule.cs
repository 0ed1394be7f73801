using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// This class works as a middle layer between tracing consumers and the uderlying provider so that the provider can actually implement the tracing
    /// This decouples clients from the underlying provider implementation
    /// </summary>
    public class TraceModule
    {
        /// <summary>
        /// The current set of enabled categories. The provider changes it through the
        /// ChangeCategoryFilter callback, and every Trace* method below tests it before forwarding,
        /// so a cleared bit drops that kind of message before it reaches the provider.
        /// </summary>
        public TraceCategoryIds CategoryFilter => m_categoryFilter;

        /// <summary>
        /// a provider you plugged in - the interface has a set of methods you must implement to make the 
        /// registered callers happy when they try to trace
        /// </summary>
        public ITraceProvider TraceProvider
        {
            get
            {
                // The reference is read without a lock, so a caller may get either the old or the
                // new provider while the setter runs.
                return m_provider;
            }

            // Assigning null does not clear the provider. It builds a new one from the stored
            // module name, guid and setting getter. Any other value replaces the provider
            // directly, without changing the stored name or guid.
            set
            {
                if (value == null)
                {
                    // Assigning null recreates a provider from the factory using the stored module name and guid
                    ITraceProvider provider = TraceProviderFactory.CreateProvider(m_moduleName, m_moduleGuid, ChangeCategoryFilter, m_settingGetter);
                    // Interlocked.Exchange swaps the reference atomically, so concurrent trace
                    // calls see either the old or the new provider, never a half-written one. This
                    // path does not go through SetProvider, so m_moduleName and m_moduleGuid keep
                    // their earlier values.
                    System.Threading.Interlocked.Exchange(ref m_provider, provider);
                }
                else
                {
                    // Detach the old listener before attaching the new one, so that after the swap
                    // only the new provider can change m_categoryFilter through this module.
                    if (m_provider is CtxTraceListener)
                    {
                        // Stop receiving category filter change callbacks from old TraceProvider
                        (m_provider as CtxTraceListener).SetChangeCategoryFilterCallback(null);
                    }

                    // Only CtxTraceListener providers are wired to the filter callback here. Any
                    // other provider assigned through this setter cannot change the filter this
                    // way.
                    if (value is CtxTraceListener)
                    {
                        // Start receiving category filter change callbacks in new TraceProvider
                        (value as CtxTraceListener).SetChangeCategoryFilterCallback(ChangeCategoryFilter);
                    }

                    // The callbacks are rewired before the exchange, so by the time callers see
                    // the new provider it is already driving the filter.
                    System.Threading.Interlocked.Exchange(ref m_provider, value);
                }
            }
        } // property TraceProvider

        /// <summary>
        /// Allows the dynamically plugged in provider to indicate a change to the CategoryFilter
        /// </summary>
        public event EventHandler<CategoryFilterChangedEventArgs> CategoryFilterChanged;

        /// <summary>
        /// Returns an app domain forwarder, which forwards tracing Calls to this TraceModule
        /// The callers must work with the Obrotro.Diagnostics.Tracing interface
        /// </summary>
        /// <returns></returns>
        public ITraceProvider NewAppDomainForwarder() => new AppDomainForwarder(m_provider);

        /// <summary>
        /// This constructor is used for ASSEMBLIES that use this tracing tool but are not instrumented for tracing themselves
        /// They will be effectively turned off in their tracing (forced to use NullProvider) - ie. will do no tracing at all 
        /// </summary>
        public TraceModule() : this (new NullProvider())
        {
        } // constructor

        /// <summary>
        /// Creates the provider through the factory from the given installer type
        /// </summary>
        public TraceModule(Type traceModuleInstallerType)
        {
            // ChangeCategoryFilter is handed to the factory, so the created provider can push
            // filter changes back into this module. A null setting getter is passed because none
            // was given.
            SetProvider(TraceProviderFactory.CreateProvider(traceModuleInstallerType, ChangeCategoryFilter, null));
        } // constructor

        /// <summary>
        /// Creates the provider through the factory from the given installer type and setting getter
        /// </summary>
        public TraceModule(Type traceModuleInstallerType, SettingGetter settingGetter)
        {
            // The setting getter goes to the factory directly as an argument. The field is
            // assigned only afterwards, so it is not yet set while the factory runs.
            SetProvider(TraceProviderFactory.CreateProvider(traceModuleInstallerType, ChangeCategoryFilter, settingGetter));
            // It is stored so that assigning null to TraceProvider can later recreate a provider
            // with the same settings source. It is readonly, so only a constructor can set it.
            m_settingGetter = settingGetter;
        } // constructor

        /// <summary>
        /// Creates the provider through the factory from the given module name
        /// </summary>
        public TraceModule(string moduleName)
        {
            // No guid is given, so null is passed. That null is also what gets stored later
            // through SetProvider if the provider reports it.
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, null, ChangeCategoryFilter, null));
        } // constructor

        /// <summary>
        /// Creates the provider through the factory from the given module name and setting getter
        /// </summary>
        public TraceModule(string moduleName, SettingGetter settingGetter)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, null, ChangeCategoryFilter, settingGetter));
            m_settingGetter = settingGetter;
        } // constructor

        /// <summary>
        /// Creates the provider through the factory from the given module name and guid
        /// </summary>
        public TraceModule(string moduleName, string moduleGuid)
        {
            // Same as above, but the caller supplies the module guid, so the factory receives both
            // identifiers.
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, moduleGuid, ChangeCategoryFilter, null));
        } // constructor

        /// <summary>
        /// Creates the provider through the factory from the given module name, guid and setting getter
        /// </summary>
        public TraceModule(string moduleName, string moduleGuid, SettingGetter settingGetter)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, moduleGuid, ChangeCategoryFilter, settingGetter));
            m_settingGetter = settingGetter;
        } // constructor

        /// <summary>
        ///  This constructor is used for ASSEMBLIES that use this tracing tool and may be potentially instrumented
        ///  They can then use their custom trace provider derived from TraceProvider
        /// </summary>
        public TraceModule(ITraceProvider provider)
        {
            // The provider is used exactly as given and is not registered for filter callbacks.
            // The filter stays All unless something calls ChangeCategoryFilter.
            SetProvider(provider);
        } // constructor

        /// <summary>
        /// Sets the internal trace provider
        /// </summary>
        /// <param name="provider">The trace provider instance</param>
        protected void SetProvider(ITraceProvider provider)
        {
            // Null is rejected, so every constructor leaves m_provider set. The Trace* methods
            // dereference it without checking.
            m_provider = provider ?? throw new ArgumentNullException(nameof(provider));
            // The name and guid are copied from the provider, not from the constructor arguments.
            // These copies are what the TraceProvider setter uses when it is assigned null.
            m_moduleName = m_provider.ModuleName;
            m_moduleGuid = m_provider.ModuleGuid;
        }

        /// <summary>
        /// This method gets invoked when one provider has a change in the tracing category definitions
        /// </summary>
        protected void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds categoryFilter)
        {
            // The event is raised only when a provider is named as the source. A null provider
            // updates the filter silently, with no CategoryFilterChanged notification.
            if (provider != null)
            {
                // The old value is captured first, so the event arguments carry both the old and
                // the new filter. For example, going from All to Error | Warning reports exactly
                // that pair.
                var oldCategoryFilter = m_categoryFilter;
                m_categoryFilter = categoryFilter;
                OnCategoryFilterChanged(oldCategoryFilter, categoryFilter);
            }
            else
            {
                // The filter is still applied here, so later trace calls obey it even though no
                // event is raised.
                m_categoryFilter = categoryFilter;
            }
        } // method ChangeCategoryFilter

        /// <summary>
        /// Raises the CategoryFilterChanged event
        /// </summary>
        protected virtual void OnCategoryFilterChanged(TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
        {
            // The "?." copies the delegate once, so a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            CategoryFilterChanged?.Invoke(this, new CategoryFilterChangedEventArgs(oldCategoryFilter, newCategoryFilter));
        }


        #region Easy API

#pragma warning disable IDE0060 // Remove unused parameter (message is used when Trace is enabled)

        /// <summary>
        /// With Conditional("TRACE"), calls to this method are removed from any caller compiled
        /// without TRACE, including evaluation of the argument expressions. This works only because
        /// the method returns void.
        /// </summary>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters a trace message into the trace log
        /// </summary>
        /// <param name = "message">The message</param>
        public void TraceVerbose(string message)
        {
            // The category test is a bitwise AND, so each check needs just one bit of the flags
            // set. When the bit is clear, nothing is formatted and the provider is not called.
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
                m_provider.TraceVerbose(message);
        }

        /// <summary>
        ///   Enters a trace message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            // The format and args are passed through unformatted, so the provider decides how to
            // format them and bears that cost only when the category is enabled.
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
                m_provider.TraceVerbose(format, args);
        } // method TraceVerbose

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters an information message into the trace log
        /// </summary>
        /// <param name = "message">The message</param>
        public void TraceInformation(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
                m_provider.TraceInformation(message);
        } // method TraceInformation

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters an information message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        public void TraceInformation(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
                m_provider.TraceInformation(format, args);
        } // method TraceInformation

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <param name = "message">The message</param>
        public void TraceWarning(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
                m_provider.TraceWarning(message);
        } // method TraceWarning

        /// <summary>
        ///   Enters a warning message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
                m_provider.TraceWarning(format, args);
        } // method TraceWarning

        /// <summary>
        ///   Enters an error message into the trace log
        /// </summary>
        /// <param name = "message">The message</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
                m_provider.TraceError(message);
        } // method TraceError

        /// <summary>
        ///   Enters an error message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
                m_provider.TraceError(format, args);
        } // method TraceError

        /// <summary>
        /// Enters the trace log with automatic Function name endcl
        /// </summary>
        /// <param name="message"></param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntry([CallerMemberName] String message = "")
        {
            // CallerMemberName fills in the calling member's name when no message is given, so a
            // bare TraceEntry() from a method named Connect logs "Enter: Connect".
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(String.Concat("Enter: ", message));
        }

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters a generic text string with the "Enter: " prefix
        /// </summary>
        /// <param name="format">C#-style format string</param>
        /// <param name="args">Text tokens</param>
        public void TraceEntry(string format, params object[] args)
        {
            // The prefix is joined to the format string itself, before any formatting. "Enter: "
            // has no braces, so the argument placeholders keep their indices.
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(String.Concat("Enter: ", format), args);
        }

        /// <summary>
        /// Enters the trace log with the "Exit: " prefix
        /// </summary>
        /// <param name="message"></param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceExit(String message)
        {
            // Unlike TraceEntry, this overload has no CallerMemberName default, so the caller must
            // name the scope that is exiting.
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(String.Concat("Exit: ", message));
        }

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters a generic text string with the "Exit: " prefix
        /// </summary>
        /// <param name="format">C#-style format string</param>
        /// <param name="args">Text tokens</param>
        public void TraceExit(string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(String.Concat("Exit: ", format), args);
        }


        /// <summary>
        /// Enters the trace log with automatic Function name endcl
        /// </summary>
        /// <param name="message"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit([CallerMemberName] String message = "")
        {
            // This method returns a value, so it cannot be Conditional and stays compiled in
            // without TRACE. When EntryExit is off it returns null, so callers must tolerate null.
            // A using statement over a null resource is valid C#.
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The entry line is written here, at creation. The returned object holds the
                // provider and the bare message, without the prefix, for its own later use.
                m_provider.TraceEntryExit(String.Concat("Enter: ", message));
                // The tracker keeps the provider as it is right now. If TraceProvider is replaced
                // later, this tracker still uses the provider it was given.
                return new TraceProviderEntryExit(m_provider, message);
            } 
            
            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Creates an entry-exit object
        /// </summary>
        /// <param name="format">C#-style format string</param>
        /// <param name="args">Text tokens</param>
        /// <returns>A <em>TraceProviderEntryExit</em> instance</returns>
        public EntryExitTracker TraceEntryExit(String format, params object[] args)
        {
            // Unlike TraceEntry, this overload formats at once with the invariant culture, so
            // numbers and dates come out the same on every machine, e.g. "{0}" with 1.5 gives
            // "1.5" and never "1,5".
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The message is formatted here, so the provider and the entry-exit object
                // receive a plain string prefixed with "Enter: " rather than format arguments.
                var formattedMessage = String.Format(CultureInfo.InvariantCulture, format, args);
                m_provider.TraceEntryExit(String.Concat("Enter: ", formattedMessage));
                return new TraceProviderEntryExit(m_provider, formattedMessage);
            }

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///  Creates stopwatch with its message
        /// </summary>
        /// <param name = "message">Sttopwatch message</param>
        public PerformanceTracker TracePerformance(String message)
        {
            // Returns null when Performance is off, so no stopwatch object is created. Callers
            // must treat a null tracker as "not timing".
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, message);

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Creates stopwatch with its message
        /// </summary>
        /// <param name = "format">Format string followed by format args</param>
        /// <param name="args">Text tokens</param>
        /// <returns>An instance of Stopwatch that will know how to end its entry in the log</returns>
        public PerformanceTracker TracePerformance(String format, params object[] args)
        {
            // The format and args go to the stopwatch unformatted. Whether and when they are
            // formatted is left to TraceProviderStopwatch.
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, format, args);

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Creates stopwatch with its message
        /// </summary>
        /// <param name = "postStopAction">A function that returns a generic string that will be associated with this stopwatch instance</param>
        /// <returns>An instance of Stopwatch that will know how to end its entry in the log</returns>
        public PerformanceTracker TracePerformance(PostStopAction postStopAction)
        {
            // The delegate is handed to the stopwatch and is not invoked here. When Performance is
            // off, it is never called.
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, postStopAction);

            return null; // no tracing
        }

#pragma warning restore IDE0060 // Remove unused parameter


        #endregion Easy API

        #region Easy API with TC

#pragma warning disable IDE0060 // Remove unused parameter (message is used when Trace is enabled)
        /// <summary>
        /// The TC overloads below mirror the ones above. They gate on the same filter bits and pass
        /// the context through to the provider unchanged.
        /// </summary>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters a trace message into the trace log
        /// </summary>
        /// <param name = "message">The message</param>
        public void TraceVerbose(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
                m_provider.TraceVerbose(traceContext, message);
        }

        /// <summary>
        ///   Enters a trace message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Verbose) != 0)
                m_provider.TraceVerbose(traceContext, format, args);
        } // method TraceVerbose

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters an information message into the trace log
        /// </summary>
        /// <param name = "message">The message</param>
        public void TraceInformation(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
                m_provider.TraceInformation(traceContext, message);
        } // method TraceInformation

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters an information message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Information) != 0)
                m_provider.TraceInformation(traceContext, format, args);
        } // method TraceInformation

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <param name = "message">The message</param>
        public void TraceWarning(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
                m_provider.TraceWarning(traceContext, message);
        } // method TraceWarning

        /// <summary>
        ///   Enters a warning message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Warning) != 0)
                m_provider.TraceWarning(traceContext, format, args);
        } // method TraceWarning

        /// <summary>
        ///   Enters an error message into the trace log
        /// </summary>
        /// <param name = "message">The message</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
                m_provider.TraceError(traceContext, message);
        } // method TraceError

        /// <summary>
        ///   Enters an error message into the trace log
        /// </summary>
        /// <param name="format">The message</param>
        /// <param name="args">String formatter</param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Error) != 0)
                m_provider.TraceError(traceContext, format, args);
        } // method TraceError

        /// <summary>
        /// Enters the trace log with automatic Function name endcl
        /// </summary>
        /// <param name="message"></param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntry(TC traceContext, [CallerMemberName] String message = "")
        {
            // CallerMemberName still applies after the context parameter, so TraceEntry(tc) logs
            // the calling member's name.
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(traceContext, String.Concat("Enter: ", message));
        }

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters a generic text string with the "Enter: " prefix
        /// </summary>
        /// <param name="format">C#-style format string</param>
        /// <param name="args">Text tokens</param>
        public void TraceEntry(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(traceContext, String.Concat("Enter: ", format), args);
        }

        /// <summary>
        /// Enters the trace log with the "Exit: " prefix
        /// </summary>
        /// <param name="message"></param>
        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceExit(TC traceContext, String message)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(traceContext, String.Concat("Exit: ", message));
        }

        [System.Diagnostics.Conditional("TRACE")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Enters a generic text string with the "Exit: " prefix
        /// </summary>
        /// <param name="format">C#-style format string</param>
        /// <param name="args">Text tokens</param>
        public void TraceExit(TC traceContext, string format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
                m_provider.TraceEntryExit(traceContext, String.Concat("Exit: ", format), args);
        }


        /// <summary>
        /// Enters the trace log with automatic Function name endcl
        /// </summary>
        /// <param name="message"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EntryExitTracker TraceEntryExit(TC traceContext, [CallerMemberName] String message = "")
        {
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                m_provider.TraceEntryExit(traceContext, String.Concat("Enter: ", message));
                // The context is stored with the tracker, so the work it does later can be tied to
                // the same context as this entry line.
                return new TraceProviderEntryExit(m_provider, traceContext, message);
            }

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Creates an entry-exit object
        /// </summary>
        /// <param name="format">C#-style format string</param>
        /// <param name="args">Text tokens</param>
        /// <returns>A <em>TraceProviderEntryExit</em> instance</returns>
        public EntryExitTracker TraceEntryExit(TC traceContext, String format, params object[] args)
        {
            // It is formatted here with the invariant culture, as in the overload without a
            // context, so the entry line and the tracker share one already-formatted message.
            if ((m_categoryFilter & TraceCategoryIds.EntryExit) != 0)
            {
                // The message is formatted here, so the provider and the entry-exit object
                // receive a plain string prefixed with "Enter: " rather than format arguments.
                var formattedMessage = String.Format(CultureInfo.InvariantCulture, format, args);
                m_provider.TraceEntryExit(traceContext, String.Concat("Enter: ", formattedMessage));
                return new TraceProviderEntryExit(m_provider, traceContext, formattedMessage);
            }

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///  Creates stopwatch with its message
        /// </summary>
        /// <param name = "message">Sttopwatch message</param>
        public PerformanceTracker TracePerformance(TC traceContext, String message)
        {
            // Not Conditional, because it returns a tracker. When Performance is off the result is
            // null, so callers must check for null or wrap it in a using statement.
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, traceContext, message);

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Creates stopwatch with its message
        /// </summary>
        /// <param name = "format">Format string followed by format args</param>
        /// <param name="args">Text tokens</param>
        /// <returns>An instance of Stopwatch that will know how to end its entry in the log</returns>
        public PerformanceTracker TracePerformance(TC traceContext, String format, params object[] args)
        {
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, traceContext, format, args);

            return null; // no tracing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        /// <summary>
        ///   Creates stopwatch with its message
        /// </summary>
        /// <param name = "postStopAction">A function that returns a generic string that will be associated with this stopwatch instance</param>
        /// <returns>An instance of Stopwatch that will know how to end its entry in the log</returns>
        public PerformanceTracker TracePerformance(TC traceContext, PostStopAction postStopAction)
        {
            if ((m_categoryFilter & TraceCategoryIds.Performance) != 0)
                return new TraceProviderStopwatch(m_provider, traceContext, postStopAction);

            return null; // no tracing
        }

#pragma warning restore IDE0060 // Remove unused parameter


        #endregion Easy API with TC

        #region private

        /// <summary>
        /// All the categories that are enabled for processing (traced, metered)
        /// </summary>
        private TraceCategoryIds m_categoryFilter = TraceCategoryIds.All;


        /// <summary>
        /// Set in every constructor through SetProvider, or replaced through the TraceProvider
        /// setter. It is never null after construction.
        /// </summary>
        private ITraceProvider m_provider;
        /// <summary>
        /// Used only when TraceProvider is assigned null, to rebuild a provider with the same
        /// identity.
        /// </summary>
        private string m_moduleName;
        private string m_moduleGuid;
        /// <summary>
        /// Null unless a constructor that takes a SettingGetter was used. In that case, assigning
        /// null to TraceProvider also recreates the provider without a settings source.
        /// </summary>
        private readonly SettingGetter m_settingGetter;
#endregion private

    } // class TraceModule
} // namespace Obrotro.Diagnostics.Tracing
