/*
 * Writes an information trace to the GroupPolicy_Document module, tagged as an event with the
 * given field, item and action.
 */
using System;
using System.Runtime.Versioning;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    internal static class Log
    {
        internal static TraceModule Tracer = new TraceModule("GroupPolicy_Document");

        internal static void SendToSplunk(string field, string itemId, string action)
        {
            // A null itemId is traced as an empty string.
            Tracer.TraceInformation(new TC().Add("*Event").Add(field, itemId ?? string.Empty).Add("Action", action), $"{field} '{itemId}' {action}");
        }
    }
}
