/*
 * Collects every property visible when an event is logged into one dictionary and stores it on the
 * event for the Loki target. Sources are copied in order: global context, mapped context, logical
 * context, then the event's own properties. A key found in more than one source keeps the value
 * from the last one, so event properties win.
 */
using System.Collections.Generic;
using System.Reflection;
using NLog;
using NLog.Layouts;

namespace Obrotro.Diagnostics.Tracing.NLog
{
    [Layout("Obrotro.Diagnostics.Tracing.NLog.GrafanaLokiLayout")]
    internal class GrafanaLokiLayout : SimpleLayout
    {
        protected override void InitializeLayout()
        {
            base.InitializeLayout();
            // Sets ThreadAgnostic to false through its non-public setter. NLog then treats this
            // layout as depending on the logging thread and precalculates it before handing the
            // event to another thread, so thread-bound context values are captured.
            typeof(Layout).GetProperty("ThreadAgnostic", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetSetMethod(true).Invoke(this, new object[] { false });
        }

        public override void Precalculate(LogEventInfo logEvent)
        {
            var formattingProperties = new Dictionary<string, object>();
            foreach (var propName in GlobalDiagnosticsContext.GetNames())
            {
                // Context names that are null or empty are skipped; the event property keys below
                // get no such check.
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
                    // Property keys are objects and are turned into strings here, so two keys with
                    // the same text end up as one entry.
                    formattingProperties[propName.ToString()] = logEvent.Properties[propName];
                }
            }
            // The dictionary is stored under the key that GrafanaLokiTarget.InternalWrite looks
            // up.
            logEvent.Properties[GrafanaLokiTarget.MetadataProperties] = formattingProperties;
        }
    }
}
