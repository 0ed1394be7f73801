/*
 * Wraps native event tracing resources: a LocalAlloc block and an opened trace handle as
 * SafeHandles that free themselves, plus EventTracePropertiesWrapper. The wrapper allocates one
 * buffer holding an EVENT_TRACE_PROPERTIES header followed by space for the log file name and the
 * logger name. It writes those names into its own buffer and stores their byte offsets in the
 * header, so the whole block reaches native code as one pointer.
 */
using System;
using System.Security;
using Microsoft.Win32.SafeHandles;


namespace Obrotro.Diagnostics.Tracing
{
    [SecurityCritical]
    internal sealed class SafeLocalAllocHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// The parameterless constructor lets the interop marshaller create the handle when a
        /// native call returns one.
        /// </summary>
        private SafeLocalAllocHandle() : base(true)
        {
        }

        public SafeLocalAllocHandle(IntPtr handle) : base(true)
        {
            SetHandle(handle);
        }

        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            // LocalFree returns NULL on success, so a zero result reports a successful release.
            return NativeMethods.LocalFree(handle) == IntPtr.Zero;
        }
    }

    [SecurityCritical]
    internal sealed class OpenTraceHandle : SafeHandleMinusOneIsInvalid
    {
        private OpenTraceHandle() : base(true)
        {
        }

        public OpenTraceHandle(ulong handle) : base(true)
        {
            SetHandle((IntPtr)handle);
        }

        [SecurityCritical]
        protected override unsafe bool ReleaseHandle()
        {
            // The 64-bit trace handle is kept in the IntPtr and converted back for CloseTrace,
            // which returns 0 on success.
            return NativeMethods.CloseTrace((ulong)handle.ToPointer()) == 0;
        }
    }

    internal sealed class EventTracePropertiesWrapper : IDisposable
    {
        public unsafe EventTracePropertiesWrapper()
        {
            m_allocHandle = NativeMethods.LocalAlloc(NativeMethods.LPTR, (UIntPtr)BufferSize);
            m_ptr = (NativeMethods.EVENT_TRACE_PROPERTIES*)m_allocHandle.DangerousGetHandle();

            // The header records the size of the whole block, names included, not just the struct.
            m_ptr->Wnode.BufferSize = BufferSize;
            m_ptr->Wnode.Flags = NativeMethods.WNODE_FLAG_TRACED_GUID;
        }

        private SafeLocalAllocHandle m_allocHandle;

        private const int MaxStrBytes = 1024;

        private readonly static unsafe int LogFileNameOffset = sizeof(NativeMethods.EVENT_TRACE_PROPERTIES);
        /// <summary>
        /// The logger name starts after the log file name area, rounded up to the pointer size: for
        /// 13 with pack size 8, DivRem gives 1 remainder 5, so the result is 16.
        /// </summary>
        private readonly static int LoggerNameOffset = AllignMemory(LogFileNameOffset + MaxStrBytes, (int)UIntPtr.Size);

        public readonly static int BufferSize = LoggerNameOffset + MaxStrBytes;

        private readonly unsafe NativeMethods.EVENT_TRACE_PROPERTIES* m_ptr;

        public unsafe NativeMethods.EVENT_TRACE_PROPERTIES* Properties
        {
            get
            {
                return m_ptr;
            }
        }

        public unsafe string LogFileName
        {
            get
            {
                // An offset of 0 means no name is set; otherwise the string is read up to its null
                // terminator.
                if (m_ptr->LogFileNameOffset == 0)
                {
                    return null;
                }
                return new string((Char*)((Byte*)m_ptr + m_ptr->LogFileNameOffset));
            }
            set
            {
                if (value == null)
                {
                    m_ptr->LogFileNameOffset = 0;
                    return;
                }

                // Each area is 1024 bytes, or 512 UTF-16 chars, so at most 511 chars fit with the
                // terminator: 511 chars take 1022 bytes plus 2 for the null.
                if (value.Length >= MaxStrBytes / 2)
                {
                    throw new ArgumentOutOfRangeException("value", value, "Maximum session name is 511 characters");
                }

                CopyStringAt(value, LogFileNameOffset);
                m_ptr->LogFileNameOffset = (UInt32)LogFileNameOffset;
            }
        }

        public unsafe string LoggerName
        {
            get
            {
                if (m_ptr->LoggerNameOffset == 0)
                {
                    return null;
                }
                return new string((Char*)((Byte*)m_ptr + m_ptr->LoggerNameOffset));
            }
            set
            {
                if (value == null)
                {
                    m_ptr->LoggerNameOffset = 0;
                    return;
                }

                if (value.Length >= MaxStrBytes / 2)
                {
                    throw new ArgumentOutOfRangeException("value", value, "Maximum session name is 511 characters");
                }

                CopyStringAt(value, LoggerNameOffset);
                m_ptr->LoggerNameOffset = (UInt32)LoggerNameOffset;
            }
        }

        private unsafe void CopyStringAt(String src, int offset)
        {
            var pSource = m_ptr;
            var pDestination = (Char*)((Byte*)pSource + offset);

            unchecked
            {
                fixed (Char* pSrc = src)
                {
                    for (var i = 0u; i < (UInt32)src.Length; ++i)
                    {
                        pDestination[i] = pSrc[i];
                    }
                }
                // The terminator goes after the copied chars because the getters read up to it.
                pDestination[src.Length] = '\0';
            }
        }

        /// <summary>
        /// m_ptr points into this allocation, so Properties and the name accessors must not be used
        /// after Dispose; clearing the field makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_allocHandle != null)
            {
                // try catch hides MDA warning that sometimes happens when provider is disposed
                // after trace enabled callback calls back into us
                try
                {
                    m_allocHandle.Dispose();
                }
                catch
                {
                }
                m_allocHandle = null;
            }
        }

        private static int AllignMemory(int value, int packSize)
        {
            int result = Math.DivRem(value, packSize, out var remainder);

            if (remainder > 0)
            {
                value = (result + 1) * packSize;
            }

            return value;
        }
    }
}
