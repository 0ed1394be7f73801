/*
 * Lists the hypervisor plugins known to the service, optionally limited to one zone, and writes
 * each one to the pipeline. The record is handed back to the base class unchanged, so failures
 * surface there.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Globalization;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Host.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "HypHypervisorPlugin")]
    [OutputType(typeof(HypervisorPlugin))]
    public class GetHypHypervisorPluginCommand : WcfCmdletBase
    {
        /// <summary>
        /// Gets or sets the zone UID of the hypervisor plugin
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Gets or sets whether we should include unavailable hypervisors
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool IncludeUnavailable { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord result;
            HypervisorPlugin[] hypervisorsPlugins = null;
            
            // With ZoneUid set, the zone-scoped query is used; otherwise the unscoped one is. Both
            // calls pass IncludeUnavailable, the current culture name (for example "en-US") and
            // the array of known hypervisor types.
            if (ZoneUid.HasValue)
            {
                result = Proxy.GetHypervisorExtendedConnectionTypeFactoriesInZone(
                       out hypervisorsPlugins,
                       ZoneUid.Value,
                       IncludeUnavailable,
                       CultureInfo.CurrentCulture.Name,
                       HypervisorConnection.KnownHypervisors.ToArray());
            }
            else
            {
                result = Proxy.GetHypervisorExtendedConnectionTypeFactories(
                       out hypervisorsPlugins,
                       IncludeUnavailable,
                       CultureInfo.CurrentCulture.Name,
                       HypervisorConnection.KnownHypervisors.ToArray());
            }

            // A failed call or a null array writes nothing, and so does an empty array.
            if (result.IsSuccess && hypervisorsPlugins != null)
            {
                foreach (var hypervisor in hypervisorsPlugins)
                {                    
                    WriteObject(hypervisor);
                }
            }

            return result;
        }
    }
}
