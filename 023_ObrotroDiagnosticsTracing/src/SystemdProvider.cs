/*
 * Sends trace messages to the system log through libc's openlog, syslog and closelog. Every public
 * and ITraceWriter entry point formats its text if needed and calls InternalWrite with a
 * TraceCategory. InternalWrite builds "[module] [Category] message" in the thread's cached
 * StringBuilder, adding " [context]" when a trace context is given. It then picks the syslog
 * priority from loggingLevelMap by the category's Index. InitializeProvider calls openlog and
 * refuses to run on Windows. Create reuses a registered instance with the same name or builds and
 * initializes a new one.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Obrotro.Diagnostics.Tracing
{
    public class SystemdProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ICdfProviderBackend, ITraceWriter
    {
        #region nativemethods

        /// <summary>
        /// These functions bind to the C library named "libc". syslog is declared with a format
        /// string plus one string argument, so the message travels only as data.
        /// </summary>
        [DllImport("libc", EntryPoint = "openlog")]
        static extern void openlog(IntPtr ident, Int32 option, Int32 facility);

        [DllImport("libc", EntryPoint = "closelog")]
        static extern void closelog();

        [DllImport("libc", EntryPoint = "syslog", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern void syslog(Int32 priority, String format, String message);

        #endregion
        
        public static readonly Object Sync = typeof(SystemdProvider);
        #region Fields

        /// <summary>
        /// Has one entry per TraceCategory.Count, indexed by TraceCategory.Index. Critical, Error,
        /// Warning, Information and Verbose use indexes 0 to 4. Start, Stop, Suspend, Resume,
        /// Transfer, Performance and EntryExit (indexes 5 to 11) all share the last value. For
        /// example, TraceCategory.Warning has Index 2 and is logged at priority 4.
        /// </summary>
        static readonly Int32[] loggingLevelMap = new Int32[]
        {
            1, // LOG_ALERT
            3, // LOG_ERR
            4, // LOG_WARNING
            6, // LOG_INFO
            7, // LOG_DEBUG
            7,
            7,
            7,
            7,
            7,
            7,
            7,
        };

        #endregion

        #region Implementation of ITraceWriter interface

        /// <summary>
        /// The time, thread and processor arguments are ignored. Only the category, context and
        /// message reach syslog.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(TraceCategory.Verbose, traceContext, message);
        }

        void ITraceWriter.TraceInformation(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(TraceCategory.Information, traceContext, message);
        }

        void ITraceWriter.TraceWarning(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(TraceCategory.Warning, traceContext, message);
        }

        void ITraceWriter.TraceError(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(TraceCategory.Error, traceContext, message);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each overload below picks a category and calls InternalWrite. The format variants first
        /// run String.Format with the invariant culture, outside InternalWrite's try block. A bad
        /// format string or argument count therefore throws to the caller instead of being
        /// reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(String message)
        {
            InternalWrite(TraceCategory.Verbose, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Verbose, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(String message)
        {
            InternalWrite(TraceCategory.Information, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Information, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(String message)
        {
            InternalWrite(TraceCategory.Warning, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Warning, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(String message)
        {
            InternalWrite(TraceCategory.Error, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Error, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// When the argument is left out, CallerMemberName fills message with the name of the
        /// calling member.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName] String message = "")
        {
            InternalWrite(TraceCategory.EntryExit, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(String format, params Object[] args)
        {
            InternalWrite(TraceCategory.EntryExit, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(String message)
        {
            InternalWrite(TraceCategory.Performance, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Performance, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// These context overloads work like the ones above but append the trace context text in
        /// brackets after the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, String message)
        {
            InternalWrite(TraceCategory.Verbose, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Verbose, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, String message)
        {
            InternalWrite(TraceCategory.Information, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Information, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, String message)
        {
            InternalWrite(TraceCategory.Warning, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Warning, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, String message)
        {
            InternalWrite(TraceCategory.Error, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Error, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// As in the context-free TraceEntryExit, the default message is the calling member's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName] String message = "")
        {
            InternalWrite(TraceCategory.EntryExit, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, String format, params Object[] args)
        {
            InternalWrite(TraceCategory.EntryExit, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, String message)
        {
            InternalWrite(TraceCategory.Performance, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, String format, params Object[] args)
        {
            InternalWrite(TraceCategory.Performance, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        #endregion

        #region CtxTraceListener

        /// <summary>
        /// Makes sure the listener is initialized before writing. eventCache and source are not
        /// written; only the category and the message are.
        /// </summary>
        public override void ListenerWrite(System.Diagnostics.TraceEventCache eventCache, String source, 
                                           TraceCategory traceCategory, String message)
        {
            InitializeListenerIfNeeded();
            InternalWrite(traceCategory, message);
        }

        /// <summary>
        /// Builds "[&lt;module&gt;] [&lt;category name&gt;] &lt;message&gt;". With module "App",
        /// category Warning and message "disk low", the result is "[App] [Warning] disk low". Any
        /// exception, including one from the native call, is caught and sent to the System trace
        /// module, so this method does not throw.
        /// </summary>
        void InternalWrite(TraceCategory traceCategory, String message)
        {
            try
            {
                // GetLocal reuses this thread's cached builder, cleared and seeded with "[", or
                // else creates a new one with capacity 512. ReleaseLocalToString keeps the builder
                // cached only while its capacity stays at 512 or below.
                var sb = ThreadStaticStringBuilder.GetLocal("[", 512);
                sb.Append(m_moduleName);
                sb.Append("] [");
                sb.Append(traceCategory.Name);
                sb.Append("] ");
                sb.Append(message);
                
                InternalWrite(traceCategory.Index, ThreadStaticStringBuilder.ReleaseLocalToString(sb));
            }
            catch(Exception exception)
            {
                TraceModules.System.TraceError(exception.ToString());
            }
        }

        /// <summary>
        /// Works like the overload above but appends " [&lt;context&gt;]", giving for example
        /// "[App] [Warning] disk low [ctx]", where ctx is traceContext.ToString(). A null
        /// traceContext throws a NullReferenceException, which the catch block reports.
        /// </summary>
        void InternalWrite(TraceCategory traceCategory, TC traceContext, String message)
        {
            try
            {
                var sb = ThreadStaticStringBuilder.GetLocal("[", 512);
                sb.Append(m_moduleName);
                sb.Append("] [");
                sb.Append(traceCategory.Name);
                sb.Append("] ");
                sb.Append(message);
                sb.Append(" [");
                sb.Append(traceContext.ToString());
                sb.Append(']');

                InternalWrite(traceCategory.Index, ThreadStaticStringBuilder.ReleaseLocalToString(sb));
            }
            catch (Exception exception)
            {
                TraceModules.System.TraceError(exception.ToString());
            }
        }

        /// <summary>
        /// The "%s" format makes syslog print message as plain text, so a "%" inside it is not read
        /// as a conversion. An index outside 0 to 11 throws IndexOutOfRangeException, which the
        /// calling InternalWrite overloads catch.
        /// </summary>
        void InternalWrite(Int32 categoryIndex, String message)
        {
            syslog(loggingLevelMap[categoryIndex], "%s", message);
        }

        //
        // Summary:
        //     A helper to find a provider named 'name' or create a
        //     new one.
        //
        // Parameters:
        //   name:
        //     The name of the provider to be returned.
        //
        // Returns:
        //     The provider.
        public static SystemdProvider Create(String name)
        {
            // An instance registered under the name is returned as it is. If that instance is a
            // different CtxTraceListener type, the cast throws InvalidCastException.
            if (CtxTraceListener.LookupInstance<CtxTraceListener>(name, out var provider))
                return (SystemdProvider)provider;

            provider = new SystemdProvider(name);

            // The new provider is initialized with a null setting getter and isListener false. On
            // Windows, InitializeProvider throws PlatformNotSupportedException, so Create throws
            // there too.
            var sgc = new SettingGetterContext(provider, null);
            provider.InitializeProvider(sgc, false);

            return (SystemdProvider)provider;
        }

        #endregion

        #region Constructor

        public SystemdProvider()
        { }

        public SystemdProvider(String name)
            : base(name)
        { }

        #endregion

        #region Methods

        #region CtxTraceListener

        /// <summary>
        /// Enabled is the only configurable attribute.
        /// </summary>
        protected override String[] GetSupportedAttributes()
        {
            return new[] { EnabledAttribute };
        }

        /// <summary>
        /// The Windows check comes first, so on Windows PlatformNotSupportedException is thrown
        /// even for a null context. On other systems a null context throws ArgumentNullException.
        /// Under SyncRoot, a call made after m_initialized is set returns without calling openlog
        /// again.
        /// </summary>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, Boolean isListener)
        {
            if (Os.IsWindows)
            {
                throw new PlatformNotSupportedException("Linux only.");
            }
            else
            {
                if (context == null)
                    throw new ArgumentNullException(nameof(context));

                lock (SyncRoot)
                {
                    if (m_initialized) return this;

                    base.InitializeProvider(context, isListener);

                    // Opens the syslog connection after base initialization. The identifier is the
                    // app domain's friendly name, copied into unmanaged ANSI memory.
                    openlog(Marshal.StringToHGlobalAnsi(AppDomain.CurrentDomain.FriendlyName),
                            1, 1);
                }
            }
            return this;
        }

        /// <summary>
        /// closelog runs on every Dispose, whether disposing is true or false and whether or not
        /// openlog was ever called. It closes the syslog connection of the whole process, which all
        /// instances share.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            closelog();
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
