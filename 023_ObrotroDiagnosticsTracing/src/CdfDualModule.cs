/*
 * Defines a trace module whose output is also written to a second module. Each constructor picks a
 * provider type name from the target module's provider: CdfToCdfDualProvider when it is a
 * CdfProvider, CdfToOtherDualProvider otherwise. It has TraceProviderFactory create the provider
 * with that name, then hands the target provider over through IReplicatingProvider. With no
 * target, a null type name is passed and no target is set. CdfToCdfDualProvider writes each record
 * into its own session and, while the target is capturing, writes the same stack buffer again into
 * the target's session. It tracks the target's capture state through CaptureSessionChanged under
 * the target's SyncRoot.
 */
using System;
using System.Globalization;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Extension of TraceModule class replicates all trace output to specified TraceModule
    /// </summary>
    public class CdfDualModule : TraceModuleEx
    {
        /// <summary>
        /// Constructors differ only in how the module is identified (installer type, name, or name
        /// with GUID) and whether a SettingGetter is given; all wrap ChangeCategoryFilter in a
        /// delegate of the same name.
        /// </summary>
        public CdfDualModule(Type traceModuleInstallerType, TraceModule replicateToModule = null)
        {
            // The provider must exist before SetReplicateToModule, which casts TraceProvider.
            SetProvider(TraceProviderFactory.CreateProvider(traceModuleInstallerType, new ChangeCategoryFilter(ChangeCategoryFilter), null, GetReplicatingProviderTypeName(replicateToModule)));
            SetReplicateToModule(replicateToModule);
        }

        public CdfDualModule(Type traceModuleInstallerType, SettingGetter settingGetter, TraceModule replicateToModule = null)
        {
            SetProvider(TraceProviderFactory.CreateProvider(traceModuleInstallerType, new ChangeCategoryFilter(ChangeCategoryFilter), settingGetter, GetReplicatingProviderTypeName(replicateToModule)));
            SetReplicateToModule(replicateToModule);
        }

        /// <summary>
        /// Passes null for the module GUID; only the overloads taking moduleGuid supply one.
        /// </summary>
        public CdfDualModule(string moduleName, TraceModule replicateToModule = null)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, null, new ChangeCategoryFilter(ChangeCategoryFilter), null, GetReplicatingProviderTypeName(replicateToModule)));
            SetReplicateToModule(replicateToModule);
        }

        public CdfDualModule(string moduleName, SettingGetter settingGetter, TraceModule replicateToModule = null)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, null, new ChangeCategoryFilter(ChangeCategoryFilter), settingGetter, GetReplicatingProviderTypeName(replicateToModule)));
            SetReplicateToModule(replicateToModule);
        }

        public CdfDualModule(string moduleName, string moduleGuid, TraceModule replicateToModule = null)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, moduleGuid, new ChangeCategoryFilter(ChangeCategoryFilter), null, GetReplicatingProviderTypeName(replicateToModule)));
            SetReplicateToModule(replicateToModule);
        }

        public CdfDualModule(string moduleName, string moduleGuid, SettingGetter settingGetter, TraceModule replicateToModule = null)
        {
            SetProvider(TraceProviderFactory.CreateProvider(moduleName, moduleGuid, new ChangeCategoryFilter(ChangeCategoryFilter), settingGetter, GetReplicatingProviderTypeName(replicateToModule)));
            SetReplicateToModule(replicateToModule);
        }

        /// <summary>
        /// Assembly-qualified, so the name identifies the type together with its assembly; null
        /// when there is no target.
        /// </summary>
        private static string GetReplicatingProviderTypeName(TraceModule replicateToModule)
        {
            if (replicateToModule != null)
            {
                if (replicateToModule.TraceProvider is CdfProvider)
                {
                    return typeof(CdfToCdfDualProvider).AssemblyQualifiedName;
                }
                else
                {
                    return typeof(CdfToOtherDualProvider).AssemblyQualifiedName;
                }
            }

            return null;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the factory returned a provider without
        /// IReplicatingProvider; with a null target nothing is cast.
        /// </summary>
        private void SetReplicateToModule(TraceModule replicateToModule)
        {
            if (replicateToModule != null)
            {
                ((IReplicatingProvider)TraceProvider).ReplicateToProvider = replicateToModule.TraceProvider;
            }
        }
    }

    /// <summary>
    /// CDF provider that emits each record to its own session and, while capturing is on in the
    /// target CdfProvider, to the target's session as well.
    /// </summary>
    class CdfToCdfDualProvider : CdfProvider, ITraceProvider, ITraceProviderInfo, IReplicatingProvider
    {
        /// <summary>
        /// Holds the target only while it is capturing, otherwise null; the write methods read it
        /// once into a local without locking.
        /// </summary>
        private CdfProvider m_replicateTo;
        /// <summary>
        /// Holds the target regardless of capture state and owns the CaptureSessionChanged
        /// subscription.
        /// </summary>
        private CdfProvider m_replicateToProvider;

        public CdfToCdfDualProvider() : base()
        {
        }

        public CdfToCdfDualProvider(string name) : base(name)
        {
        }

        public ITraceProvider ReplicateToProvider 
        {
            get
            {
                return m_replicateToProvider;
            }

            set
            {
                // Reassigning the same provider would subscribe the handler twice, so it returns
                // early.
                if (ReferenceEquals(m_replicateToProvider, value))
                {
                    return;
                }

                if (m_replicateToProvider != null)
                {
                    // Detaches from the previous target so its events no longer update
                    // m_replicateTo.
                    m_replicateToProvider.CaptureSessionChanged -= ReplicateToProvider_CaptureSessionChanged;
                }

                if (value != null)
                {
                    // Cast throws InvalidCastException when the target is not a CdfProvider.
                    m_replicateToProvider = (CdfProvider)value;

                    // Subscribing and reading IsCapturing under the target's SyncRoot keeps a
                    // concurrent capture change from being missed between the two steps.
                    lock (m_replicateToProvider.SyncRoot)
                    {
                        m_replicateToProvider.CaptureSessionChanged += ReplicateToProvider_CaptureSessionChanged;

                        if (m_replicateToProvider.IsCapturing)
                        {
                            m_replicateTo = m_replicateToProvider;
                        }
                    }
                }
                else
                {
                    m_replicateToProvider = null;
                }
            }
        }

        /// <summary>
        /// Runs on the target's capture changes; e.g. a session start with IsCapturing true begins
        /// replication and a stop clears it.
        /// </summary>
        private void ReplicateToProvider_CaptureSessionChanged(object sender, CdfCaptureChangedEventArgs e)
        {
            if (m_replicateToProvider != null)
            {
                lock (m_replicateToProvider.SyncRoot)
                {
                    m_replicateTo = e.IsCapturing ? m_replicateToProvider : null;
                }
            }
        }

        /// <summary>
        /// Detaches from the target once, guarded by IsDisposed under this provider's SyncRoot,
        /// before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (SyncRoot)
                {
                    if (!IsDisposed)
                    {
                        ReplicateToProvider = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #region Simple trace methods

        /// <summary>
        /// Each simple method maps a fixed category and severity pair to ReplicatingWrite; format
        /// overloads use the invariant culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            ReplicatingWrite(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            ReplicatingWrite(CdfProviderCategories.Information, CdfProviderSeverities.Information, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Information, CdfProviderSeverities.Information, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            ReplicatingWrite(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            ReplicatingWrite(CdfProviderCategories.Error, CdfProviderSeverities.Error, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Error, CdfProviderSeverities.Error, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// With no argument, the compiler supplies the calling member's name as the message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            ReplicatingWrite(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            ReplicatingWrite(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        #endregion

        #region TC based trace methods 

        /// <summary>
        /// The TC overloads use the ReplicatingWrite that adds the context's metadata string to the
        /// record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            ReplicatingWrite(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            ReplicatingWrite(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            ReplicatingWrite(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            ReplicatingWrite(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// With no message, the caller's member name is passed, so the metadata-only path below is
        /// not taken.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            ReplicatingWrite(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, traceContext, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            ReplicatingWrite(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, traceContext, message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            ReplicatingWrite(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Builds one TRACE_BUFFER on the stack. MofField2 and MofField3 point at the flag and
        /// level parameters, and MofField4 at the message characters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public unsafe void ReplicatingWrite(int flag, int level, string message)
        {
            NativeMethods.TRACE_BUFFER* traceBuffer = stackalloc NativeMethods.TRACE_BUFFER[1];

            // Shared header for records carrying MofField0 through MofField4.
            traceBuffer->Header = s_traceHeader5;
            traceBuffer->MofField0 = m_mofField0;
            traceBuffer->MofField1 = m_mofField1;
            traceBuffer->MofField2.Length = sizeof(int);
            traceBuffer->MofField2.DataPtr = (ulong)&flag;
            traceBuffer->MofField3.Length = sizeof(int);
            traceBuffer->MofField3.DataPtr = (ulong)&level;
            // Includes one extra char for the terminator after the string's characters; e.g. "abc"
            // gives (3 + 1) * 2 = 8 bytes. A null message throws here.
            traceBuffer->MofField4.Length = (uint)((message.Length + 1) * sizeof(char));

            // The string stays pinned across both TraceEvent calls, since the buffer holds its raw
            // address.
            fixed (char* messagePtr = message)
            {
                traceBuffer->MofField4.DataPtr = (ulong)messagePtr;

                NativeMethods.TraceEvent(m_sessionHandle, traceBuffer);

                // Read once into a local so a concurrent capture-state change cannot null it
                // between the check and the second write.
                CdfProvider replicateTo = m_replicateTo;
                if (replicateTo != null)
                {
                    // Only the first two MOF fields change; the payload fields are reused as is
                    // for the target's session.
                    traceBuffer->MofField0 = replicateTo.m_mofField0;
                    traceBuffer->MofField1 = replicateTo.m_mofField1;
                    NativeMethods.TraceEvent(replicateTo.m_sessionHandle, traceBuffer);
                }
            }
        }

        /// <summary>
        /// Adds the context's metadata string; MofField0 through MofField3 are filled as in the
        /// simple variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public unsafe void ReplicatingWrite(int flag, int level, TC traceContext, string message)
        {
            NativeMethods.TRACE_BUFFER* traceBuffer = stackalloc NativeMethods.TRACE_BUFFER[1];

            traceBuffer->MofField0 = m_mofField0;
            traceBuffer->MofField1 = m_mofField1;
            traceBuffer->MofField2.Length = sizeof(int);
            traceBuffer->MofField2.DataPtr = (ulong)&flag;
            traceBuffer->MofField3.Length = sizeof(int);
            traceBuffer->MofField3.DataPtr = (ulong)&level;

            var cdfMetaData = traceContext.ToCdfMetadata();

            // Without a message, the metadata takes the message slot and the five-field header is
            // used.
            if (message == null)
            {
                traceBuffer->Header = s_traceHeader5;
                // Counts the terminator; e.g. 10 metadata chars give 22 bytes.
                traceBuffer->MofField4.Length = (uint)((cdfMetaData.Length + 1) * sizeof(char));

                fixed (char* cdfMetaDataPtr = cdfMetaData)
                {
                    traceBuffer->MofField4.DataPtr = (ulong)cdfMetaDataPtr;
                    NativeMethods.TraceEvent(m_sessionHandle, traceBuffer);

                    CdfProvider replicateTo = m_replicateTo;
                    if (replicateTo != null)
                    {
                        traceBuffer->MofField0 = replicateTo.m_mofField0;
                        traceBuffer->MofField1 = replicateTo.m_mofField1;
                        NativeMethods.TraceEvent(replicateTo.m_sessionHandle, traceBuffer);
                    }
                }
            }
            else
            {
                // With a message, a six-field header carries both strings.
                traceBuffer->Header = s_traceHeader6;
                // The message length has no terminator, while MofField5 for the metadata does;
                // e.g. "hi" gives 4 bytes and 10 metadata chars give 22 bytes.
                traceBuffer->MofField4.Length = (uint)(message.Length * sizeof(char));
                traceBuffer->MofField5.Length = (uint)((cdfMetaData.Length + 1) * sizeof(char));

                // Both strings stay pinned across both TraceEvent calls.
                fixed (char* messagePtr = message)
                fixed (char* cdfMetaDataPtr = cdfMetaData)
                {
                    traceBuffer->MofField4.DataPtr = (ulong)messagePtr;
                    traceBuffer->MofField5.DataPtr = (ulong)cdfMetaDataPtr;
                    NativeMethods.TraceEvent(m_sessionHandle, traceBuffer);

                    // Same snapshot and header swap as the other write paths, so the target
                    // receives an identical payload.
                    CdfProvider replicateTo = m_replicateTo;
                    if (replicateTo != null)
                    {
                        traceBuffer->MofField0 = replicateTo.m_mofField0;
                        traceBuffer->MofField1 = replicateTo.m_mofField1;
                        NativeMethods.TraceEvent(replicateTo.m_sessionHandle, traceBuffer);
                    }
                }
            }
        }
        #endregion
    }
}
