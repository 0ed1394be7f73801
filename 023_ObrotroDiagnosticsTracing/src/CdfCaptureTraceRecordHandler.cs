using System;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Custom handler consuming trace record events.
    /// 
    /// This is a default implementation of <see cref="ICdfCaptureTraceRecordHandler" />.
    /// </summary>
    public sealed class CdfCaptureTraceRecordHandler : ICdfCaptureTraceRecordHandler
    {
        /// <summary>
        /// The constructor rejects null, but the HandleRecord setter does not, so this field can
        /// still become null later.
        /// </summary>
        private Action<ICdfTraceRecord> m_handleRecord;

        /// <summary>
        /// Creates a handler.
        /// </summary>
        /// <param name="handleRecord">The trace record callback.</param>
        /// <exception cref="ArgumentNullException">handleRecord is null.</exception>
        /// <seealso>OnHandleRecord(ICdfTraceRecord)</seealso>
        public CdfCaptureTraceRecordHandler(Action<ICdfTraceRecord> handleRecord)
        {
            m_handleRecord = handleRecord ?? throw new ArgumentNullException("handleRecord");
        }

        /// <summary>
        /// The trace record consuming callback.
        /// </summary>
        public Action<ICdfTraceRecord> HandleRecord
        {
            get { return m_handleRecord; }
            set { m_handleRecord = value; }
        }

        /// <summary>
        /// Dispatches trace record to the HandleRecord callback.
        /// </summary>
        /// <param name="traceRecord">The event to handle.</param>
        public void OnHandleRecord(ICdfTraceRecord traceRecord)
        {
            // Runs on whatever thread delivers records. Exceptions from the callback are not
            // caught here and reach the caller.
            m_handleRecord(traceRecord);
        }
    }
}
