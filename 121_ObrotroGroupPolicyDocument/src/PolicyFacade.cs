/*
 * The editable form of a stored policy. Each stored setting and filter becomes its own facade
 * carrying this policy's GUID. A setting or filter that fails to convert is logged, reported and
 * dropped, so one bad entry does not fail the whole policy.
 */
using System;
using System.Linq;
using System.Runtime.Versioning;
using Obrotro.GroupPolicy.Contracts;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    public class PolicyFacade
    {
        public PolicyFacade()
        {
        }

        public PolicyFacade(PolicyDetail policy)
        {
            this.PolicyGuid = policy.PolicyGuid;
            this.PolicyName = policy.PolicyName;
            // IsEnabled is the inverse of the stored IsDisabled flag.
            this.IsEnabled = !policy.IsDisabled;
            this.Description = policy.Description;
            this.Priority = policy.Priority;
            Log.Tracer.TraceInformation($"Converting policy '{this.PolicyName}'");
            // A failure is unwrapped to its innermost exception for the log message and becomes
            // null. Only settings that are non-null and have a non-empty name are kept. This also
            // removes settings whose definition was missing, because that constructor returns
            // before setting a name.
            this.Settings = policy.Settings?
                .Select(s => { try { return new SettingFacade(s, this.PolicyGuid); } catch (Exception ex) { while (ex.InnerException != null) ex = ex.InnerException; Log.Tracer.TraceError($"Failed to convert: {s.RegistryPath}, reason: {ex.Message}, dropped"); Log.SendToSplunk("Setting", s.RegistryPath, "Dropped"); return null; } })
                .Where(s => s is { SettingName.Length:>0 })
                .ToArray();
            // Failed filters are removed as nulls. When the stored Filters is null, this property
            // stays null.
            this.Filters = policy.Filters?
                .Select(f => { try { return new FilterFacade(f, this.PolicyGuid); } catch (Exception ex) { while (ex.InnerException != null) ex = ex.InnerException; Log.Tracer.TraceError($"Failed to convert: {f.FilterType}, reason: {ex.Message}, dropped"); Log.SendToSplunk("Filter", f.FilterType, "Dropped"); return null; } })
                .Where(f => f != null)
                .ToArray();
        }

        public Guid PolicyGuid { get; set; }

        public string PolicyName { get; set; }
        public bool IsEnabled { get; set; }

        public int Priority { get; set; }

        public string Description { get; set; }

        public SettingFacade[] Settings { get; set; }

        public FilterFacade[] Filters { get; set; }
    }
}
