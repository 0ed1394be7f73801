/*
 * Builds one dictionary of everything visible at logging time and stores it on the event for the
 * Splunk target. It copies the global context, then the mapped context, then the logical context,
 * and finally the event's own properties. When a key appears in more than one source, the later
 * source overwrites it, so event properties take precedence.
 */
using System.Collections.Generic;
using System.Reflection;
using NLog;
using NLog.Layouts;

namespace Obrotro.Diagnostics.Tracing.NLog
{
    [Layout("Obrotro.Diagnostics.Tracing.NLog.SplunkLayout")]
    internal class SplunkLayout : SimpleLayout
    {
        protected override void InitializeLayout()
        {
            base.InitializeLayout();
            // Marking the layout as not thread-agnostic, through a setter that is not public,
            // makes NLog precalculate it on the logging thread before an event moves to another
            // thread. That keeps thread-bound context values.
            typeof(Layout).GetProperty("ThreadAgnostic", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetSetMethod(true).Invoke(this, new object[] { false });
        }

        public override void Precalculate(LogEventInfo logEvent)
        {
            var formattingProperties = new Dictionary<string, object>();
            foreach (var propName in GlobalDiagnosticsContext.GetNames())
            {
                // Null or empty context names are left out; the event property keys further down
                // are not filtered.
                if (!string.IsNullOrEmpty(propName))
                {
                    formattingProperties[propName] = GlobalDiagnosticsContext.GetObject(propName);
                }
            }
            foreach (var propName in MappedDiagnosticsContext.GetNames())
            {
                if (!string.IsNullOrEmpty(propName))
                {
                    formattingProperties[propName] = MappedDiagnosticsContext.GetObject(propName);
                }
            }
            foreach (var propName in MappedDiagnosticsLogicalContext.GetNames())
            {
                if (!string.IsNullOrEmpty(propName))
                {
                    formattingProperties[propName] = MappedDiagnosticsLogicalContext.GetObject(propName);
                }
            }
            if (logEvent.HasProperties)
            {
                foreach (var propName in logEvent.Properties.Keys)
                {
                    // Object keys are turned into text here, so two keys that print the same
                    // become a single entry.
                    formattingProperties[propName.ToString()] = logEvent.Properties[propName];
                }
            }
            // SplunkTarget.InternalWrite reads the dictionary back from this key.
            logEvent.Properties[SplunkTarget.MetadataProperties] = formattingProperties;
        }
    }
}
