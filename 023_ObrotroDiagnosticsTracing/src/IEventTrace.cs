/*
 * Describes one event as a destination reads it: time, source, deployment labels, trace context,
 * category and message text. Of these, only SourceType and Version can be set through the
 * interface.
 */
using System;

namespace Obrotro.Diagnostics.Tracing
{
    public interface IEventTrace
    {
        DateTime Time { get; }

        string Source { get; }

        string SourceType { get; set; }

        string Version { get; set; }

        string Environment { get; }

        string Geo { get; }

        string Product { get; }

        string Component { get; }

        TC TraceContext { get; }

        string TraceCategory { get; }

        string Message { get; }
    }
}
