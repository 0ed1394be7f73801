/*
 * Publishes the program's trace messages as classic Windows event-tracing events, and keeps a
 * per-module registry entry under HKLM that describes the provider. Create calls
 * InitializeProvider, which installs that entry and then calls CdfInitialize; CdfInitialize
 * registers a control callback and preallocates two unmanaged buffers, the message number and the
 * module name, that every event reuses. Sessions attach and detach through ControlCallbackImpl.
 * Under SyncRoot it sets the session handle, level and flag fields that ShouldWrite and WriteIf
 * read, and it reports the derived category filter to a callback and to the CaptureSessionChanged
 * event. The many Trace overloads funnel into two Write methods that build a five- or six-field
 * event on the stack. Dispose releases the registration and buffers first, then decrements or
 * removes the registry entry, while CdfMappings turns a listener category index into a flag and
 * level pair.
 */
#region Using...

using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Xml.XPath;
using Microsoft.Win32;

#endregion

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Serves both as a listener through CtxTraceListener and as a direct trace writer. Each
    /// instance owns one registration handle, at most one current session handle and one saved
    /// session used for takeover. The attribute suppresses the unmanaged-code security stack walk
    /// for the calls this class makes into NativeMethods.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public class CdfProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ITraceWriter
    {
        #region Static fields...

        // Defaults

        private static bool s_ignoreReferenceCountDuringUninstall = true;
        /// <summary>
        /// Used by CdfUninstall when it is called from Dispose: while this is false, a reference
        /// count that would reach zero is held at one, so the registry entry survives disposal.
        /// </summary>
        private static bool s_autoUninstallEnabled = false;
        /// <summary>
        /// Starts from the constant false default and can be replaced by the static constructor's
        /// app setting or by the AllowSessionTakeover setter. ControlCallbackImpl reads it whenever
        /// a different session arrives or the current one detaches.
        /// </summary>
        private static bool s_allowSessionTakeover = DefaultAllowSessionTakeover;

        #endregion

        /// <summary>
        /// Enable flags of the current session, a bit mask that ShouldWrite and WriteIf test
        /// against a category bit. It stays zero until a session enables the provider.
        /// </summary>
        private int m_etwFlag;
        /// <summary>
        /// Handle returned by RegisterTraceGuids. Non-zero means registered, which is what
        /// IsInitialized reports; CdfCleanup unregisters it and sets it back to zero.
        /// </summary>
        private ulong m_registrationHandle;
        /// <summary>
        /// Keeps the delegate passed to RegisterTraceGuids reachable for the provider's lifetime,
        /// because native code holds only a function pointer and the garbage collector could
        /// otherwise collect the delegate.
        /// </summary>
        private NativeMethods.ControlCallback m_controlCallback;
        /// <summary>
        /// Logger handle of the session currently receiving events, or zero when there is none.
        /// ControlCallbackImpl sets it under SyncRoot, and every TraceEvent call passes it.
        /// </summary>
        internal ulong m_sessionHandle;

        #region Prepared fields...

        /// <summary>
        /// Prebuilt headers shared by all instances. The five-field header is used when an event
        /// carries no separate message, and the six-field header when both a message and context
        /// metadata are sent. Each Write copies one of them into its stack buffer.
        /// </summary>
        internal static readonly NativeMethods.EVENT_TRACE_HEADER s_traceHeader5;
        internal static readonly NativeMethods.EVENT_TRACE_HEADER s_traceHeader6;

        /// <summary>
        /// Field 0 points at the two-byte message number and field 1 at the module name.
        /// CdfInitialize fills both, CdfCleanup resets them to empty structs, and Write copies them
        /// by value into each event.
        /// </summary>
        internal NativeMethods.MOF_FIELD m_mofField0;
        internal NativeMethods.MOF_FIELD m_mofField1;
        /// <summary>
        /// Unmanaged buffers behind m_mofField0 and m_mofField1. They must stay allocated while
        /// those fields hold their addresses, so CdfCleanup frees them only after clearing the
        /// fields.
        /// </summary>
        private SafeLocalAllocHandle m_messageNumberHandle;
        private SafeLocalAllocHandle m_moduleNameHandle;

        #endregion

        /// <summary>
        /// Receives the category filter whenever capture changes. CdfInitialize,
        /// ControlCallbackImpl and SetChangeCategoryFilterCallback invoke it.
        /// </summary>
        private ChangeCategoryFilter m_changeCategoryFilter;
        /// <summary>
        /// Session displaced by a takeover, restored when the newer session detaches; null when
        /// nothing is displaced.
        /// </summary>
        private Session m_session;

        /// <summary>
        /// Builds the two headers once per process. If the Cdf.AllowSessionTakeOver app setting is
        /// missing or is not a Boolean, TryParse fails and the constant default stays in place.
        /// </summary>
        static unsafe CdfProvider()
        {
            s_traceHeader5 = new NativeMethods.EVENT_TRACE_HEADER();
            s_traceHeader5.Guid = CdfCapture.MessageGuid;
            s_traceHeader5.Flags = 0x00120000 /*ETW_FLAG_TRACED_GUID|ETW_FLAG_NO_SYSCONFIG_RESOURCE*/;
            s_traceHeader5.Type = 0xff;
            // Size tells the tracing runtime how many bytes of header and trailing MOF fields to
            // read, so it must match the field count that Write fills for this header.
            s_traceHeader5.Size = (ushort)(sizeof(NativeMethods.EVENT_TRACE_HEADER) + 5 * sizeof(NativeMethods.MOF_FIELD));

            s_traceHeader6 = new NativeMethods.EVENT_TRACE_HEADER();
            s_traceHeader6.Guid = CdfCapture.MessageGuid;
            s_traceHeader6.Flags = 0x00120000 /*ETW_FLAG_TRACED_GUID|ETW_FLAG_NO_SYSCONFIG_RESOURCE*/;
            s_traceHeader6.Type = 0xff;
            s_traceHeader6.Size = (ushort)(sizeof(NativeMethods.EVENT_TRACE_HEADER) + 6 * sizeof(NativeMethods.MOF_FIELD));

            // Allow AppSetting override

            if (Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["Cdf.AllowSessionTakeOver"], out var allowSessionTakeover))
                s_allowSessionTakeover = allowSessionTakeover;
        }

        #region Write overloads for the ITraceWriter interface...

        /// <summary>
        /// The ITraceWriter entry points forward only the category, severity, context and message.
        /// The time, thread id and processor number arguments are not written into the event.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, String message, DateTime time, Int32 threadId, Int32 processorNumber)
        {
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, message);
        }

        void ITraceWriter.TraceInformation(TC traceContext, String message, DateTime time, Int32 threadId, Int32 processorNumber)
        {
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, message);
        }

        void ITraceWriter.TraceWarning(TC traceContext, String message, DateTime time, Int32 threadId, Int32 processorNumber)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, message);
        }

        void ITraceWriter.TraceError(TC traceContext, String message, DateTime time, Int32 threadId, Int32 processorNumber)
        {
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, message);
        }

        #endregion

        #region Write overloads for the ITraceProvider interface...

        /// <summary>
        /// Each ITraceProvider overload writes unconditionally, with the fixed category bit and
        /// severity its name implies. None of them tests ShouldWrite, so callers that want to skip
        /// disabled categories test it first or use WriteIf.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(String message)
        {
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(String format, params Object[] args)
        {
            // Format arguments are rendered with the invariant culture, so numbers and dates in
            // the event do not vary with the thread's culture. A null format throws
            // ArgumentNullException before anything is written.
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(String message)
        {
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(String format, params Object[] args)
        {
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(String message)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(String format, params Object[] args)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(String message)
        {
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(String format, params Object[] args)
        {
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// CallerMemberName fills message with the calling member's name when the argument is
        /// omitted. For example, a bare TraceEntryExit() inside a method named Open logs "Open".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName] String message = "")
        {
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(String format, params Object[] args)
        {
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(String message)
        {
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(String format, params Object[] args)
        {
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// The context-taking overloads route to the Write overload that appends the context's CDF
        /// metadata as an extra field.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, String format, params Object[] args)
        {
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, String format, params Object[] args)
        {
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, String format, params Object[] args)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, String format, params Object[] args)
        {
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName] String message = "")
        {
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, String format, params Object[] args)
        {
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, String format, params Object[] args)
        {
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, traceContext, String.Format(CultureInfo.InvariantCulture, format, args));
        }

        #endregion

        #region ITraceProvider interface

        /// <summary>
        /// The write path builds each event in a fresh stack buffer and only reads instance fields,
        /// while registration, session changes and cleanup take SyncRoot.
        /// </summary>
        public override bool IsThreadSafe
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// True from a successful RegisterTraceGuids until CdfCleanup runs.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return m_registrationHandle != 0;
            }
        }

        /// <summary>
        /// Holds the session level or a negative marker. It is -3 before CdfInitialize runs, and -2
        /// while registration waits to learn whether a session exists, remaining -2 if none calls
        /// back. It is -1 after a session disables the provider. Only values of zero or more mean
        /// capture.
        /// </summary>
        private int m_etwLevel = -3;

        public bool IsCapturing
        {
            get
            {
                return m_etwLevel >= 0;
            }
        }

        /// <summary>
        /// Returns the raw value, so callers may see the negative markers described on the field.
        /// </summary>
        public int Level
        {
            get
            {
                return m_etwLevel;
            }
        }

        public int Flag
        {
            get
            {
                return m_etwFlag;
            }
        }

        /// <summary>
        /// True only when the session enabled at least one of flag's bits and its level is at least
        /// level. For example, with session flags 0x6 and level 4, flag 0x2 at level 3 passes,
        /// while flag 0x1 or level 5 fails. Before any session attaches, the flags are zero, so
        /// every test fails.
        /// </summary>
        public bool ShouldWrite(int flag, int level)
        {
            return (m_etwFlag & flag) != 0 && m_etwLevel >= level;
        }

        public event EventHandler<CdfCaptureChangedEventArgs> CaptureSessionChanged;

        /// <summary>
        /// Copies the handler to a local before the null test, so an unsubscribe between the test
        /// and the call cannot leave a null to invoke. Raised while SyncRoot is held, from both
        /// CdfInitialize and ControlCallbackImpl.
        /// </summary>
        protected virtual void OnCaptureSessionChanged(bool isCapturing, int level, int flag, TraceCategoryIds categoryFilter)
        {
            var h = CaptureSessionChanged;
            if (h != null)
                h(this, new CdfCaptureChangedEventArgs(isCapturing, level, flag, categoryFilter));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors refuse to build an instance on non-Windows systems, before any
        /// registration or registry work, since the rest of the class calls Win32 tracing and the
        /// HKLM registry.
        /// </summary>
        public CdfProvider() : base()
        {
            if (!Os.IsWindows)
                throw new PlatformNotSupportedException("Windows only.");
        }

        public CdfProvider(String name) : base(name)
        {
            if (!Os.IsWindows)
                throw new PlatformNotSupportedException("Windows only.");
        }

        /// <summary>
        /// Resolves the module GUID by name. A GUID stored in the registry wins; otherwise one
        /// generated from the name is used, so a module installed earlier keeps its registered
        /// GUID.
        /// </summary>
        public static CdfProvider Create(String name)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            var moduleName = name;

            var moduleGuid = CdfRegistry.TryGetModuleGuidFromRegistry(name);
            if (moduleGuid == null)
                moduleGuid = Rfc4122.GenerateGuidFromName(name).ToString();

            return Create(moduleName, moduleGuid);
        }

        /// <summary>
        /// Returns the instance already registered under name if one exists, and ignores moduleGuid
        /// in that case; the cast throws InvalidCastException if that instance is another kind of
        /// CtxTraceListener. A new instance receives the GUID through a settings context and is
        /// initialized as a provider rather than as a listener.
        /// </summary>
        public static CdfProvider Create(String name, String moduleGuid)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));
            if (moduleGuid == null)
                throw new ArgumentNullException(ModuleGuidAttribute);

            if (LookupInstance<CtxTraceListener>(name, out CtxTraceListener listener))
                return (CdfProvider)listener;

            var result = new CdfProvider(name);
            var context = new SettingGetterContext(result, SettingGetterExtension.With(null, ModuleGuidAttribute, moduleGuid));
            result.InitializeProvider(context, false);
            return result;
        }

        #endregion

        #region CtxTraceListener related

        /// <summary>
        /// These two attributes are the only ones accepted from configuration for this listener.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return new String[] { EnabledAttribute, ModuleGuidAttribute };
        }

        /// <summary>
        /// When a callback is already set and a non-null one arrives, the new callback is told the
        /// current CategoryFilter at once. Setting the first callback, or setting null, triggers no
        /// call.
        /// </summary>
        protected internal override void SetChangeCategoryFilterCallback(ChangeCategoryFilter changeCategoryFilter)
        {
            if (m_changeCategoryFilter != null && changeCategoryFilter != null)
                changeCategoryFilter(this, CategoryFilter);
            m_changeCategoryFilter = changeCategoryFilter;
        }

        /// <summary>
        /// Runs once per instance under SyncRoot; the m_initialized test returns early on repeat
        /// calls. An UnauthorizedAccessException from CdfInstall is swallowed and registration
        /// proceeds, while any other install exception leaves the lock and reaches the caller.
        /// CdfInitialize's Boolean result is not checked, because it logs its own failure and
        /// cleans up.
        /// </summary>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            lock (SyncRoot)
            {
                if (m_initialized)
                    return this;

                base.InitializeProvider(context, isListener);

                try
                {
                    CdfInstall();
                }
                catch (UnauthorizedAccessException)
                {
                    // we're fine, as long the installation is ok on the expected location
                }

                CdfInitialize();
            }

            return this;
        }

        /// <summary>
        /// Registers the control callback with the tracing runtime and prepares the two fixed event
        /// fields. Any exception is logged, CdfCleanup then undoes the partial work, and the method
        /// returns false; true means registration and both buffers succeeded.
        /// </summary>
        private unsafe Boolean CdfInitialize()
        {
            try
            {
                //
                // tickle call into the _ControlCallback for who may be attached already.
                //

                ControlCallbackImpl(-1, new IntPtr(-1), new IntPtr(-1), new IntPtr(-1));

                var traceGuidReg = new NativeMethods.TraceGuidRegistration();
                traceGuidReg.guid = CdfCapture.MessageGuid;

                m_controlCallback = new NativeMethods.ControlCallback(ControlCallbackImpl);
                // Parses m_moduleGuid here; a malformed string throws FormatException, which the
                // catch below logs before cleanup.
                var moduleGuid = new Guid(m_moduleGuid);
                // Marker set just before registration. A callback made during RegisterTraceGuids
                // replaces it with the session level or -1, so a -2 that remains afterwards means
                // no session answered.
                m_etwLevel = -2;

                //
                // Invokes ControlCallback directly if a session has already been started.
                //

                int result = NativeMethods.RegisterTraceGuids(m_controlCallback, IntPtr.Zero /*ignored*/, ref moduleGuid, 1, ref traceGuidReg, null /*ignored (32-bit)*/, null /*ignored (32-bit)*/, out m_registrationHandle);
                // A non-zero status becomes a Win32Exception carrying that code, which the catch
                // turns into a logged failure.
                if (result != NativeMethods.ERROR_SUCCESS)
                    throw new Win32Exception(result);

                if (m_etwLevel == -2)
                {
                    //
                    // RegisterTraceGuids returned error that means this module is already loaded
                    // and that it didn't invoke ControlCallback to indicate if tracing is enabled
                    //

                    CategoryFilter = TraceCategoryIds.None;

                    if (m_changeCategoryFilter != null)
                        m_changeCategoryFilter.Invoke(this, TraceCategoryIds.None);

                    OnCaptureSessionChanged(false, -1, 0, TraceCategoryIds.None);
                }

                //
                // Prepare fields.
                //

                m_mofField0.Length = 2;
                // Allocates two bytes for a 16-bit message number of 1 in unmanaged memory, so the
                // pointer stored in m_mofField0 stays fixed between events.
                m_messageNumberHandle = NativeMethods.LocalAlloc(NativeMethods.LPTR, (UIntPtr)m_mofField0.Length);
                var pMessageNumber = (UInt16*)(void*)m_messageNumberHandle.DangerousGetHandle();
                *pMessageNumber = 1;
                m_mofField0.DataPtr = (UInt64)pMessageNumber;

                // Length counts UTF-16 code units plus a terminator; for example, a module name of
                // "Abc" gives (3 + 1) * 2 = 8 bytes.
                m_mofField1.Length = (uint)((m_moduleName.Length + 1) * sizeof(Char));
                m_moduleNameHandle = NativeMethods.LocalAlloc(NativeMethods.LPTR, (UIntPtr)m_mofField1.Length);
                var pModuleName = (Char*)(void*)m_moduleNameHandle.DangerousGetHandle();
                // Copies the name one UTF-16 unit at a time out of the pinned string. For "Abc",
                // index 3 then receives the terminator written below, producing a null-terminated
                // copy that no longer depends on the string staying pinned.
                fixed (Char* buffer = m_moduleName)
                {
                    for (UInt32 index = 0; index < m_moduleName.Length; ++index)
                    {
                        *((UInt16*)((Byte*)pModuleName + index * sizeof(Char))) = *((UInt16*)((Byte*)buffer + index * sizeof(Char)));
                    }
                }
                pModuleName[m_moduleName.Length] = '\0';
                m_mofField1.DataPtr = (UInt64)pModuleName;

                return true;
            }
            catch (Exception exception)
            {
                // Failures are logged to the system trace module instead of thrown, so a provider
                // that cannot register still exists but reports IsInitialized as false.
                TraceModules.System.TraceError(exception.ToString());
            }

            CdfCleanup();
            return false;
        }

        /// <summary>
        /// Native control callback, also called directly with -1, which returns at once. It returns
        /// UInt32.MaxValue, leaving all state unchanged, when no logger handle can be read from
        /// buffer. Otherwise it updates the session fields under SyncRoot and returns ERROR_SUCCESS
        /// on every path.
        /// </summary>
        [SecurityCritical]
        private UInt32 ControlCallbackImpl([In] Int32 requestCode, [In] IntPtr context, [In] IntPtr reserved, [In] IntPtr buffer)
        {
            if (requestCode == -1)
                return NativeMethods.ERROR_SUCCESS;

            var traceLoggerHandle = NativeMethods.GetTraceLoggerHandle(buffer);
            if (traceLoggerHandle == UInt64.MaxValue)
            {
                return UInt32.MaxValue;
            }

            // Defaults used when no branch below applies, for example when the request's handle
            // equals the current session. enabled then stays false, so capture turns off and the
            // level becomes -1.
            Boolean enabled = false;
            Int32 level = 0;
            Int32 flags = 0;

            lock (SyncRoot)
            {
                // First session: the provider adopts its handle, capture is enabled only for
                // request code 4, and the level and flags are read from that session.
                if (m_sessionHandle == 0)
                {
                    // registering a new ETW session
                    m_sessionHandle = traceLoggerHandle;
                    enabled = requestCode == 4;
                    level = NativeMethods.GetTraceEnableLevel(m_sessionHandle);
                    flags = NativeMethods.GetTraceEnableFlags(m_sessionHandle);
                }
                else if (traceLoggerHandle == 0)
                {
                    // unregistering an ETW session
                    if (s_allowSessionTakeover && m_session != null)
                    {
                        // A detach with takeover makes the saved session current again, with the
                        // level, flags and capture state it had when it was displaced.
                        enabled = m_session.IsCapturing;
                        level = m_session.EtwLevel;
                        flags = m_session.EtwFlag;
                        m_sessionHandle = m_session.Handle;
                    }
                    else
                        m_sessionHandle = 0;

                    // Cleared in both cases, so a saved session is restored at most once.
                    m_session = null;
                }
                else if (traceLoggerHandle != m_sessionHandle)
                {
                    // providing session takeover
                    if (!s_allowSessionTakeover)
                        return NativeMethods.ERROR_SUCCESS;

                    // replacing the running session by a new one
                    enabled = requestCode == 4;
                    // Saves the displaced session's state before the fields are overwritten, so a
                    // later detach can restore it. For example, if session A runs at level 4 and
                    // session B arrives, A is saved with level 4 and B's level and flags take
                    // effect. When takeover is off, the method has already returned without
                    // touching the current session.
                    m_session = new Session { Handle = m_sessionHandle, EtwLevel = m_etwLevel, EtwFlag = m_etwFlag, IsCapturing = enabled };
                    m_sessionHandle = traceLoggerHandle;
                    level = NativeMethods.GetTraceEnableLevel(m_sessionHandle);
                    flags = NativeMethods.GetTraceEnableFlags(m_sessionHandle);
                }

                // A disabled session gets level -1, so IsCapturing turns false, while the flags
                // are stored either way; the filter is None unless capture is enabled.
                m_etwLevel = enabled ? level : -1;
                m_etwFlag = flags;
                var categoryFilter = enabled ? TraceCategoryFromFlagLevel(level, flags) : TraceCategoryIds.None;

                if (m_changeCategoryFilter != null)
                    m_changeCategoryFilter.Invoke(this, categoryFilter);

                // Subscribers receive the raw level and flags rather than the -1 marker, even when
                // enabled is false.
                OnCaptureSessionChanged(enabled, level, flags, categoryFilter);
            }

            return NativeMethods.ERROR_SUCCESS;
        }

        /// <summary>
        /// Adds a category only when its flag bit is set and level reaches that category's
        /// severity. For example, flags holding only the Error bit yield at most Error, and yield
        /// None if level is below the Error severity.
        /// </summary>
        private static TraceCategoryIds TraceCategoryFromFlagLevel(Int32 level, Int32 flag)
        {
            var result = TraceCategoryIds.None;
            if ((flag & CdfProviderCategories.Verbose) != 0 && level >= CdfProviderSeverities.Verbose)
                result |= TraceCategoryIds.Verbose;
            if ((flag & CdfProviderCategories.Information) != 0 && level >= CdfProviderSeverities.Information)
                result |= TraceCategoryIds.Information;
            if ((flag & CdfProviderCategories.Warning) != 0 && level >= CdfProviderSeverities.Warning)
                result |= TraceCategoryIds.Warning;
            if ((flag & CdfProviderCategories.Error) != 0 && level >= CdfProviderSeverities.Error)
                result |= TraceCategoryIds.Error;
            if ((flag & CdfProviderCategories.Performance) != 0 && level >= CdfProviderSeverities.Performance)
                result |= TraceCategoryIds.Performance;
            if ((flag & CdfProviderCategories.EntryExit) != 0 && level >= CdfProviderSeverities.EntryExit)
                result |= TraceCategoryIds.EntryExit;
            return result;
        }

        /// <summary>
        /// The category's Index selects a flag and a level from CdfMappings, so it must lie within
        /// 0 to 11 or the array lookup throws.
        /// </summary>
        public override void ListenerWrite(TraceEventCache eventCache, String source, TraceCategory traceCategory, String message)
        {
            //
            // If this is being used as a TraceListener, initialization may not have been performed yet.
            //

            InitializeListenerIfNeeded();

            Write(CdfMappings.Flags[traceCategory.Index], CdfMappings.Levels[traceCategory.Index], message);
        }

        /// <summary>
        /// Builds a five-field event on the stack: message number, module name, flag, level and
        /// message. flag and level are addressed as parameters, which stay on this call's stack
        /// until TraceEvent returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public unsafe void Write(Int32 flag, Int32 level, String message)
        {
            NativeMethods.TRACE_BUFFER* pTraceBuffer = stackalloc NativeMethods.TRACE_BUFFER[1];

            pTraceBuffer->Header = s_traceHeader5;
            pTraceBuffer->MofField0 = m_mofField0;
            pTraceBuffer->MofField1 = m_mofField1;
            pTraceBuffer->MofField2.Length = 4;
            pTraceBuffer->MofField2.DataPtr = (UInt64)(&flag);
            pTraceBuffer->MofField3.Length = 4;
            pTraceBuffer->MofField3.DataPtr = (UInt64)(&level);
            // Length includes the terminator, so "hi" takes (2 + 1) * 2 = 6 bytes. A null message
            // gives length 0 and, because fixed on a null string yields a null pointer, a null
            // data pointer.
            pTraceBuffer->MofField4.Length = (UInt32)(message == null ? 0 : (message.Length + 1) * sizeof(Char));

            fixed (Char* buffer = message)
            {
                pTraceBuffer->MofField4.DataPtr = (UInt64)buffer;

                // Called inside fixed, so the message cannot move while the runtime reads it. This
                // method makes no ShouldWrite test.
                NativeMethods.TraceEvent(m_sessionHandle, pTraceBuffer);
            }
        }

        /// <summary>
        /// Uses the same layout plus the context's metadata string from ToCdfMetadata. Without a
        /// message, the metadata takes field 4 under the five-field header; with one, the message
        /// is field 4 and the metadata field 5 under the six-field header.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public unsafe void Write(Int32 flag, Int32 level, TC traceContext, String message)
        {
            NativeMethods.TRACE_BUFFER* pTraceBuffer = stackalloc NativeMethods.TRACE_BUFFER[1];

            pTraceBuffer->MofField0 = m_mofField0;
            pTraceBuffer->MofField1 = m_mofField1;
            pTraceBuffer->MofField2.Length = 4;
            pTraceBuffer->MofField2.DataPtr = (UInt64)(&flag);
            pTraceBuffer->MofField3.Length = 4;
            pTraceBuffer->MofField3.DataPtr = (UInt64)(&level);

            var cdfMetadata = traceContext.ToCdfMetadata();

            if (message == null)
            {
                pTraceBuffer->Header = s_traceHeader5;
                pTraceBuffer->MofField4.Length = (UInt32)((cdfMetadata.Length + 1) * sizeof(Char));

                fixed (Char* metadata = cdfMetadata)
                {
                    pTraceBuffer->MofField4.DataPtr = (UInt64)metadata;

                    NativeMethods.TraceEvent(m_sessionHandle, pTraceBuffer);
                }
            }
            else
            {
                pTraceBuffer->Header = s_traceHeader6;
                // The message length here excludes a terminator, so "hi" gives 4 bytes, while the
                // metadata field that follows counts its terminator.
                pTraceBuffer->MofField4.Length = (UInt32)(message.Length * sizeof(Char));
                pTraceBuffer->MofField5.Length = (UInt32)((cdfMetadata.Length + 1) * sizeof(Char));

                fixed (Char* buffer = message)
                {
                    // Nested fixed blocks pin both strings, so both pointers stay valid for the
                    // single TraceEvent call.
                    fixed (Char* metadata = cdfMetadata)
                    {
                        pTraceBuffer->MofField4.DataPtr = (UInt64)buffer;
                        pTraceBuffer->MofField5.DataPtr = (UInt64)metadata;

                        NativeMethods.TraceEvent(m_sessionHandle, pTraceBuffer);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same test as ShouldWrite before writing; with no session the flags are zero
        /// and nothing is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void WriteIf(Int32 flag, Int32 level, String message)
        {
            if ((m_etwFlag & flag) != 0 && m_etwLevel >= level)
                Write(flag, level, message);
        }

        /// <summary>
        /// Installer path: runs the base install, then adds or refreshes the registry entry and
        /// increments its reference count.
        /// </summary>
        protected internal override void Install(IInstallerLogger logger)
        {
            base.Install(logger);
            CdfInstall();
        }

        /// <summary>
        /// Calls CdfUninstall with disposing false, so while IgnoreReferenceCountDuringUninstall is
        /// on, the module's key is removed regardless of its count.
        /// </summary>
        protected internal override void Uninstall(IInstallerLogger logger)
        {
            base.Uninstall(logger);
            CdfUninstall(false);
        }

        /// <summary>
        /// True only when the module's key exists with an Int32 Enabled value, a GUID equal to
        /// m_moduleGuid ignoring case, and values named exactly Flags and Level. Any registry error
        /// is logged and reported as not installed.
        /// </summary>
        public bool IsInstalled()
        {
            var regPath = String.Concat("SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing\\Modules", "\\", m_moduleName);
            try
            {
                using (var regKey = Registry.LocalMachine.OpenSubKey(regPath))
                {
                    if (regKey == null)
                        return false;

                    if (!(regKey.GetValue("Enabled", null) is Int32))
                        return false;

                    var regValue = regKey.GetValue("GUID", null) as String;
                    if (String.IsNullOrEmpty(regValue))
                        return false;
                    if (!regValue.Equals(m_moduleGuid, StringComparison.OrdinalIgnoreCase)) // Not strict because of Windows PowerShell casting
                        return false;

                    var regValueNames = regKey.GetValueNames();

                    // Only the presence of these value names is checked; their values are not
                    // read.
                    if (!Array.Exists(regValueNames, delegate (String name) { return name.Equals("Flags", StringComparison.Ordinal); }))
                        return false;
                    if (!Array.Exists(regValueNames, delegate (String name) { return name.Equals("Level", StringComparison.Ordinal); }))
                        return false;

                    return true;
                }
            }
            catch (Exception exception)
            {
                TraceModules.System.TraceError(exception.ToString());
            }

            return false;
        }

        /// <summary>
        /// Creates or opens the module key, writes the GUID and default settings, and increments
        /// ReferenceCount. An absent count reads as 0 and is stored as 1; a second install stores
        /// 2. Any failure, such as missing write access, propagates to the caller.
        /// </summary>
        protected internal void CdfInstall()
        {
            var regPath = String.Concat("SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing\\Modules", "\\", m_moduleName);
            using (var regKeyModule = Registry.LocalMachine.CreateSubKey(regPath))
            {
                if (regKeyModule == null)
                    throw new InvalidOperationException("CreateSubKey(\"" + regPath + "\") failed.");

                regKeyModule.SetValue("GUID", m_moduleGuid);

                // The cast expects a DWORD value; a count stored with another registry type throws
                // InvalidCastException.
                int referenceCount = (int)regKeyModule.GetValue("ReferenceCount", 0);
                regKeyModule.SetValue("ReferenceCount", ++referenceCount);

                regKeyModule.SetValue("IsDotNetAssembly", 1);
                // These defaults, level 0 and all flag bits set, are rewritten on each install, so
                // earlier edits to these values are replaced.
                regKeyModule.SetValue("Level", 0);
                regKeyModule.SetValue("Flags", -1);
                regKeyModule.SetValue("Enabled", 1);
            }
        }

        /// <summary>
        /// Decrements the module's reference count and, when it reaches zero, removes the module
        /// key and then each parent key up to the Obrotro key, but only while that parent is empty.
        /// A missing module key leaves nothing to undo.
        /// </summary>
        protected internal void CdfUninstall(bool disposing)
        {
            var regPath = String.Concat("SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing\\Modules", "\\", m_moduleName);
            RegistryKey regKeyExtract = null;
            try
            {
                using (regKeyExtract = Registry.LocalMachine.OpenSubKey(regPath, true))
                {
                    if (regKeyExtract == null)
                        return;

                    // A stored count of 3 becomes 2 here and, unless an override below applies, is
                    // written back and the keys stay.
                    int referenceCount = (int)regKeyExtract.GetValue("ReferenceCount", 0);
                    referenceCount -= 1;

                    if (disposing)
                    {
                        // WPS + XSS is treating this listener as a singleton
                        // so usually the TraceSource gets disposed if Source.Level == Off
                        // which can leave the provider in a non reference counted state
                        // so we try to uninstall when its reference count becomes zero.

                        if (!s_autoUninstallEnabled && referenceCount <= 0)
                            referenceCount = 1;
                    }
                    else
                    {
                        // WPS + XSS seems to be failing to trigger node
                        // ObrotroTracing/Enabled=0 when simultaneously shutting down.

                        if (s_ignoreReferenceCountDuringUninstall)
                            referenceCount = 0;
                    }

                    // Only a positive count is written back; zero or less falls through to
                    // deletion. From Dispose with AutoUninstallEnabled off, a count of 1 becomes
                    // 0, is raised back to 1 and saved, so the key is kept.
                    if (referenceCount > 0)
                    {
                        regKeyExtract.SetValue("ReferenceCount", referenceCount);
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                // Wraps any failure to open or decrement with the key path and the two steps
                // attempted.
                throw new InvalidOperationException("Failed trying to:" + Environment.NewLine +
                                                    "\t1) Open modules registry sub-key \"" + regPath + "\" with write access" + Environment.NewLine +
                                                    "\t2) Decrement \"ReferenceCount\"", exception);
            }

            // Tracks the key being handled, so the error message names the step that failed.
            String regSubKeyToBeDeleted = null;
            try
            {
                regSubKeyToBeDeleted = "SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing\\Modules" + "\\" + m_moduleName;
                // Passing false means a module key that is already missing is not an error.
                Registry.LocalMachine.DeleteSubKey(regSubKeyToBeDeleted, false);

                regSubKeyToBeDeleted = "SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing\\Modules";
                using (var regKeyModules = Registry.LocalMachine.OpenSubKey(regSubKeyToBeDeleted, true))
                {
                    if (regKeyModules == null)
                        return;
                    // Stops climbing as soon as a parent still holds other modules or values.
                    if (regKeyModules.SubKeyCount > 0 || regKeyModules.ValueCount > 0)
                        return;
                }
                Registry.LocalMachine.DeleteSubKey(regSubKeyToBeDeleted, false);

                regSubKeyToBeDeleted = "SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing";
                using (var regKeyGeneral = Registry.LocalMachine.OpenSubKey(regSubKeyToBeDeleted, true))
                {
                    if (regKeyGeneral == null)
                        return;
                    // Removes the debug-print switch before testing whether the Tracing key is
                    // empty, so that value alone does not keep the key.
                    regKeyGeneral.DeleteValue("CDF.NetUseDbgPrint", false);
                    regKeyGeneral.Flush();
                    if (regKeyGeneral.SubKeyCount > 0 || regKeyGeneral.ValueCount > 0)
                        return;
                }
                Registry.LocalMachine.DeleteSubKey(regSubKeyToBeDeleted, false);

                regSubKeyToBeDeleted = "SYSTEM\\CurrentControlSet\\Control\\Obrotro";
                using (var regKeyObrotro = Registry.LocalMachine.OpenSubKey(regSubKeyToBeDeleted, true))
                {
                    if (regKeyObrotro == null)
                        return;
                    if (regKeyObrotro.SubKeyCount > 0 || regKeyObrotro.ValueCount > 0)
                        return;
                }
                Registry.LocalMachine.DeleteSubKey(regSubKeyToBeDeleted, false);
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException("Failed trying to delete registry sub-key \"" + regSubKeyToBeDeleted + "\"" + Environment.NewLine +
                                                    "The algorithm walks from \"" + regPath + "\" to where \"SYSTEM\\CurrentControlSet\\Control\\Obrotro\"" +
                                                    "starts and deletes the subkeys only if they are empty so as" +
                                                    "to fully undoing what Install saves but without undoing " +
                                                    "entries and/or keys that other modules might have saved", exception);
            }

            return;
        }

        /// <summary>
        /// Releases native resources under SyncRoot. It clears the two prepared fields before the
        /// buffers they point to are freed, then unregisters and frees each buffer. Each failure is
        /// logged and the next step still runs, and repeat calls find zero or null and do nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        private void CdfCleanup()
        {
            lock (SyncRoot)
            {
                m_mofField0 = new NativeMethods.MOF_FIELD();
                m_mofField1 = new NativeMethods.MOF_FIELD();

                if (m_registrationHandle != 0)
                {
                    try
                    {
                        NativeMethods.UnregisterTraceGuids(m_registrationHandle);
                    }
                    catch (Exception exception)
                    {
                        TraceModules.System.TraceError(exception.ToString());
                    }
                    // Set to zero even when unregistering threw, so IsInitialized turns false and
                    // a later call does not unregister again.
                    m_registrationHandle = 0;
                }

                if (m_messageNumberHandle != null)
                {
                    try
                    {
                        m_messageNumberHandle.Dispose();
                    }
                    catch (Exception exception)
                    {
                        TraceModules.System.TraceError(exception.ToString());
                    }

                    m_messageNumberHandle = null;
                }

                if (m_moduleNameHandle != null)
                {
                    try
                    {
                        m_moduleNameHandle.Dispose();
                    }
                    catch (Exception exception)
                    {
                        TraceModules.System.TraceError(exception.ToString());
                    }

                    m_moduleNameHandle = null;
                }
            }
        }

        /// <summary>
        /// Only an explicit dispose does native cleanup and the registry decrement, once per
        /// instance as guarded by IsDisposed. Each step's exception is logged, so base disposal
        /// still runs.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                lock (SyncRoot)
                {
                    if (!IsDisposed)
                    {
                        // Important: the order of CdfCleanup+CdfUninstall is a choice
                        // Done because CdfUninstall may decrease the reference count
                        // and we want to avoid any potential race/contention as we may
                        // try to destroy/dispose the singleton instance

                        try
                        {
                            CdfCleanup();
                        }
                        catch (Exception exception)
                        {
                            TraceModules.System.TraceError(exception.ToString());
                        }

                        try
                        {
                            CdfUninstall(disposing);
                        }
                        catch (Exception exception)
                        {
                            TraceModules.System.TraceError(exception.ToString());
                        }
                    }
                }
            }

            // no call to CdfCleanup in finalizer, it's too complex and requires too much work.

            base.Dispose(disposing);
        }

        #endregion

        #region Static methods and properties...

        /// <summary>
        /// Read by CdfUninstall outside disposal: when true, an installer uninstall removes the
        /// module key regardless of how many references remain. Defaults to true.
        /// </summary>
        public static Boolean IgnoreReferenceCountDuringUninstall
        {
            get
            {
                return s_ignoreReferenceCountDuringUninstall;
            }
            set
            {
                s_ignoreReferenceCountDuringUninstall = value;
            }
        }

        /// <summary>
        /// When true, disposal may delete the module key once its reference count reaches zero; the
        /// default of false keeps the key at a count of 1.
        /// </summary>
        public static Boolean AutoUninstallEnabled
        {
            get
            {
                return s_autoUninstallEnabled;
            }
            set
            {
                s_autoUninstallEnabled = value;
            }
        }

        /// <summary>
        /// Constant fallback for AllowSessionTakeover when no app setting overrides it.
        /// </summary>
        public static Boolean DefaultAllowSessionTakeover
        {
            get { return false; }
        }

        /// <summary>
        /// A change takes effect at the next session attach or detach; a session saved for takeover
        /// is restored only if this is true at detach time.
        /// </summary>
        public static Boolean AllowSessionTakeover
        {
            get
            {
                return s_allowSessionTakeover;
            }
            set
            {
                s_allowSessionTakeover = value;
            }
        }

        /// <summary>
        /// Process-wide switch stored as CDF.NetUseDbgPrint under the Tracing key. The getter reads
        /// a missing key or value as false; a value that is not a DWORD throws InvalidCastException
        /// inside the try, which is logged and read as false.
        /// </summary>
        internal static Boolean IsCdfNetUseDbgPrintEnabled
        {
            get
            {
                try
                {
                    using (var regKeyGeneral = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing"))
                    {
                        if (regKeyGeneral != null && ((Int32)regKeyGeneral.GetValue("CDF.NetUseDbgPrint", 0)) != 0)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceModules.System.TraceError(exception.ToString());
                }
                return false;
            }
            // Creates the Tracing key if needed and stores 1 or 0. Failures such as missing write
            // access are logged rather than thrown, so the stored value may stay unchanged.
            set
            {
                try
                {
                    using (var regKeyGeneral = Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Control\\Obrotro\\Tracing"))
                    {
                        if (regKeyGeneral != null)
                        {
                            regKeyGeneral.SetValue("CDF.NetUseDbgPrint", value ? 1 : 0);
                        }
                    }
                }
                catch (Exception exception)
                {
                    TraceModules.System.TraceError(exception.ToString());
                }
            }
        }

        #endregion

        #region Private helper classes...

        /// <summary>
        /// Snapshot of a displaced session: its handle, level, flags and whether it was capturing,
        /// all copied back into the provider's fields on restore.
        /// </summary>
        private sealed class Session
        {
            public ulong Handle;
            public Boolean IsCapturing;
            public int EtwLevel;
            public int EtwFlag;
        }

        #endregion
    }

    /// <summary>
    /// Maps a listener category index from 0 to 11 to the flag bit and the level written with a
    /// listener event; both arrays are indexed by the same value.
    /// </summary>
    internal static class CdfMappings
    {
        public static readonly Int32[] Flags;
        public static readonly Int32[] Levels;

        static CdfMappings()
        {
            Flags = new Int32[12];
            // Indices 0 and 1 both map to Error, and indices 5 through 9 all map to Information.
            Flags[0] = CdfProviderCategories.Error;
            Flags[1] = CdfProviderCategories.Error;
            Flags[2] = CdfProviderCategories.Warning;
            Flags[3] = CdfProviderCategories.Information;
            Flags[4] = CdfProviderCategories.Verbose;
            Flags[5] = CdfProviderCategories.Information;
            Flags[6] = CdfProviderCategories.Information;
            Flags[7] = CdfProviderCategories.Information;
            Flags[8] = CdfProviderCategories.Information;
            Flags[9] = CdfProviderCategories.Information;
            Flags[10] = CdfProviderCategories.Performance;
            Flags[11] = CdfProviderCategories.EntryExit;

            Levels = new Int32[12];
            // Gives the level paired with each flag entry above. Index 0 gets level 0 rather than
            // the Error severity, and indices 5 through 9 share level 9.
            Levels[0] = 0;
            Levels[1] = CdfProviderSeverities.Error;
            Levels[2] = CdfProviderSeverities.Warning;
            Levels[3] = CdfProviderSeverities.Information;
            Levels[4] = CdfProviderSeverities.Verbose;
            Levels[5] = 9;
            Levels[6] = 9;
            Levels[7] = 9;
            Levels[8] = 9;
            Levels[9] = 9;
            Levels[10] = CdfProviderSeverities.Performance;
            Levels[11] = CdfProviderSeverities.EntryExit;
        }
    }
}
