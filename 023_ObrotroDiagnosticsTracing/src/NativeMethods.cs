/*
 * Declares the advapi32 Event Tracing for Windows functions and the kernel32 local-memory
 * functions, plus the structures they exchange, all laid out sequentially to match the native
 * ones. In the usual ETW sequence a provider registers with RegisterTraceGuids and a
 * ControlCallback. When a session enables it, the provider gets the session handle from
 * GetTraceLoggerHandle on the callback's buffer and reads the level and flags from that handle. It
 * then writes TRACE_BUFFER events with TraceEvent and finally calls UnregisterTraceGuids with the
 * registration handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Event Tracing for Windows (advapi32) and local memory (kernel32) calls used by the CDF
    /// provider and the capture session helpers. Windows only.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class NativeMethods
    {
        public const int ERROR_SUCCESS = 0;
        /// <summary>
        /// LocalAlloc flag requesting fixed, zero-filled memory.
        /// </summary>
        public const uint LPTR = 0x0040;
        /// <summary>
        /// Flag that ETW expects in an event header's Flags before TraceEvent accepts it.
        /// </summary>
        public const uint WNODE_FLAG_TRACED_GUID = 0x00020000;

        /// <summary>WMIDPREQUEST: called by ETW when a session enables or disables the provider.</summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate uint ControlCallback(int requestCode, IntPtr context, IntPtr reserved, IntPtr buffer);

        [StructLayout(LayoutKind.Sequential)]
        public struct MOF_FIELD
        {
            /// <summary>
            /// Holds the address as a 64-bit number, so the field is 16 bytes in both 32-bit and
            /// 64-bit processes.
            /// </summary>
            public ulong DataPtr;
            public uint Length;
            public uint DataType;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EVENT_TRACE_HEADER
        {
            /// <summary>
            /// Covers the header plus the MOF fields in use. The header itself is 48 bytes.
            /// </summary>
            public ushort Size;
            public ushort FieldTypeFlags;
            public byte Type;
            public byte Level;
            public ushort Version;
            public uint ThreadId;
            public uint ProcessId;
            public long TimeStamp;
            public Guid Guid;
            public uint ClientContext;
            public uint Flags;
        }

        /// <summary>An event header followed by up to six MOF fields (the header's Size tells how many are used).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TRACE_BUFFER
        {
            public EVENT_TRACE_HEADER Header;
            /// <summary>
            /// The six fields follow the header back to back, 16 bytes each. The header's Size is
            /// therefore 48 plus 16 per field used, so two fields give 80.
            /// </summary>
            public MOF_FIELD MofField0;
            public MOF_FIELD MofField1;
            public MOF_FIELD MofField2;
            public MOF_FIELD MofField3;
            public MOF_FIELD MofField4;
            public MOF_FIELD MofField5;
        }

        /// <summary>TRACE_GUID_REGISTRATION: the GUID is passed by pointer, so setting it stores it in native memory.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TraceGuidRegistration
        {
            /// <summary>
            /// Points to a native copy of the GUID, because the native registration structure holds
            /// a pointer rather than the GUID itself.
            /// </summary>
            private IntPtr m_guid;
            /// <summary>
            /// RegisterTraceGuids writes the per-GUID registration handle here.
            /// </summary>
            public IntPtr RegHandle;

            public Guid guid
            {
                set
                {
                    // Memory is allocated on the first set only; later sets overwrite the same
                    // block.
                    if (m_guid == IntPtr.Zero)
                        m_guid = Marshal.AllocHGlobal(Marshal.SizeOf<Guid>());
                    Marshal.StructureToPtr(value, m_guid, false);
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WNODE_HEADER
        {
            /// <summary>
            /// For session properties, this is the size of the whole block, including any name
            /// strings placed after the structure.
            /// </summary>
            public int BufferSize;
            public uint ProviderId;
            public ulong HistoricalContext;
            public long TimeStamp;
            public Guid Guid;
            public uint ClientContext;
            public uint Flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct EVENT_TRACE_PROPERTIES
        {
            public WNODE_HEADER Wnode;
            public uint BufferSize;
            public uint MinimumBuffers;
            public uint MaximumBuffers;
            public uint MaximumFileSize;
            public uint LogFileMode;
            public uint FlushTimer;
            public uint EnableFlags;
            public int AgeLimit;
            public uint NumberOfBuffers;
            public uint FreeBuffers;
            public uint EventsLost;
            public uint BuffersWritten;
            public uint LogBuffersLost;
            public uint RealTimeBuffersLost;
            public IntPtr LoggerThreadId;
            /// <summary>
            /// These offsets are counted from the start of the structure and point to the log file
            /// name and session name stored after it.
            /// </summary>
            public uint LogFileNameOffset;
            public uint LoggerNameOffset;
        }

        /// <summary>
        /// CharSet.Unicode marshals the MOF path and resource name as UTF-16. guidCount gives the
        /// number of registrations passed in traceGuidReg.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegisterTraceGuids(ControlCallback requestAddress, IntPtr requestContext, ref Guid controlGuid, int guidCount,
            ref TraceGuidRegistration traceGuidReg, string mofImagePath, string mofResourceName, out ulong registrationHandle);

        [DllImport("advapi32.dll")]
        public static extern uint UnregisterTraceGuids(ulong registrationHandle);

        /// <summary>
        /// Takes the buffer that ETW passes to the control callback and returns the handle of the
        /// session that enabled the provider.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern ulong GetTraceLoggerHandle(IntPtr buffer);

        [DllImport("advapi32.dll")]
        public static extern byte GetTraceEnableLevel(ulong sessionHandle);

        [DllImport("advapi32.dll")]
        public static extern int GetTraceEnableFlags(ulong sessionHandle);

        /// <summary>
        /// Takes the event buffer by pointer, so callers build it on the stack or pin it in unsafe
        /// code.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern unsafe uint TraceEvent(ulong sessionHandle, TRACE_BUFFER* eventTrace);

        [DllImport("advapi32.dll")]
        public static extern uint CloseTrace(ulong traceHandle);

        /// <summary>
        /// The allocated block comes back wrapped in SafeLocalAllocHandle.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeLocalAllocHandle LocalAlloc(uint flags, UIntPtr bytes);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr handle);
    }
}
