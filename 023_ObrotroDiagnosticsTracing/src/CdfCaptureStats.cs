using System.Globalization;
using System.Security;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Represents data about the trace session.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public sealed unsafe class CdfCaptureStats
    {
        /// <summary>
        /// Points to native memory owned by the session. Nothing is copied, so each getter reads
        /// the current value, and the memory must stay valid while this object is in use.
        /// </summary>
        private readonly NativeMethods.EVENT_TRACE_PROPERTIES* m_pEtp;

        /// <summary>
        /// Stores the pointer without checking it. A null pointer makes every property getter fail.
        /// </summary>
        internal CdfCaptureStats(NativeMethods.EVENT_TRACE_PROPERTIES* pEtp)
        {
            m_pEtp = pEtp;
        }

        /// <summary>
        /// Buffers allocated for this trace session.
        /// </summary>
        public int BufferCount
        {
            // An unchecked cast from the native unsigned count. A counter above int.MaxValue comes
            // out negative.
            get { return (int)m_pEtp->NumberOfBuffers; }
        }

        /// <summary>
        /// Number of free buffers in this trace session.
        /// </summary>
        public int FreeBuffers
        {
            get { return (int)m_pEtp->FreeBuffers; }
        }

        /// <summary>
        /// Number of events lost in this trace session.
        /// </summary>
        public int EventsLost
        {
            get { return (int)m_pEtp->EventsLost; }
        }

        /// <summary>
        /// Number of buffers written to the log file in this trace session.
        /// </summary>
        public int BuffersWritten
        {
            get { return (int)m_pEtp->BuffersWritten; }
        }

        /// <summary>
        /// Number of buffers lost in this trace session for log file creation.
        /// </summary>
        public int LogBufferLost
        {
            get { return (int)m_pEtp->LogBuffersLost; }
        }

        /// <summary>
        /// Number of buffers lost while delivering events to the consumer.
        /// </summary>
        public int RealTimeBufferLost
        {
            get { return (int)m_pEtp->RealTimeBuffersLost; }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Each property is read separately, so the values may come from different moments of a
            // live session.
            return string.Format(CultureInfo.InvariantCulture,
                "BufferCount={0}, FreeBuffers={1}, EventsLost={2}, BuffersWritten={3}, LogBufferLost={4}, "
                + "RealTimeBufferLost={5}", BufferCount, FreeBuffers, EventsLost, BuffersWritten, 
                LogBufferLost,RealTimeBufferLost);
        }
    }
}
