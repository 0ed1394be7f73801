/*
 * Describes a long-running task's identity, status, progress, timing, failure and trace context.
 */
using System;

namespace Obrotro.Fma.Sdk.ServiceCore;

public interface ILongRunningTask
{
    Guid TaskId { get; set; }

    string Type { get; }

    /// <summary>
    /// InternalStatus is the settable typed state; Status is exposed separately as a read-only
    /// string.
    /// </summary>
    CommonCmdlets.TaskStatus InternalStatus { get; set; }

    string Status { get; }

    string CurrentOperation { get; set; }

    double? TaskProgress { get; set; }

    DateTime? TaskExpectedCompletion { get; set; }

    DateTime LastUpdateTime { get; set; }

    uint ActiveElapsedTime { get; set; }

    DateTime? DateStarted { get; set; }

    DateTime? DateFinished { get; set; }

    CommonCmdlets.TaskTerminatingError TerminatingError { get; set; }

    string TraceParent { get; set; }

    string TraceState { get; set; }
}
