/*
 * Declares a callback interface that is handed one ICdfTraceRecord per call.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public interface ICdfCaptureTraceRecordHandler
    {
        void OnHandleRecord(ICdfTraceRecord traceRecord);
    }
}
