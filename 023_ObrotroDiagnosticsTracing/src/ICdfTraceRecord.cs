/*
 * Defines two views of a CDF trace record. ICdfTraceRecordRW lets every field be set.
 * ICdfTraceRecord exposes the same fields read-only and adds a settable TraceNumber, metadata and
 * cloning.
 */
using System;

namespace Obrotro.Diagnostics.Tracing
{
    public interface ICdfTraceRecordRW
    {
        CdfClass Class { get; set; }

        TraceCategoryIds Category { get; set; }

        int Level { get; set; }

        int SessionId { get; set; }

        int ProcessId { get; set; }

        int ThreadId { get; set; }

        int Cpu { get; set; }
     
        DateTime Time { get; set; }

        string ModuleName { get; set; }

        string Message { get; set; }

        string Method { get; set; }

        string File { get; set; }

        int Line { get; set; }

        string Comment { get; set; }
    }

    public interface ICdfTraceRecord
    {
        /// <summary>
        /// The only member of this interface with a setter, so a consumer can number a record whose
        /// other fields it cannot change.
        /// </summary>
        long TraceNumber { get; set; }

        CdfClass Class { get; }

        TraceCategoryIds Category { get; }

        int Level { get; }

        int SessionId { get; }

        int ProcessId { get; }

        int ThreadId { get; }

        int Cpu { get; }

        DateTime Time { get; }

        string ModuleName { get; }

        string Message { get; }

        string Method { get; }

        string File { get; }

        int Line { get; }

        string Comment { get; }

        bool HasMetadata { get; }

        TraceContextMetadata Metadata { get; }

        ICdfTraceRecord Clone();
    }
}
