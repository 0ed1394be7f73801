/*
 * Removes scopes from hypervisor connections given by object, UID or name. Connection objects are
 * converted to UIDs first. Next the service's added capabilities are fetched; a failed fetch
 * returns its record unchanged. Otherwise the presence of the logging capability selects the
 * remove call that carries LoggingId rather than the one without it.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Host.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Host.Sdk.Scopes.Commands
{
    [Cmdlet(
        VerbsCommon.Remove,
        "HypHypervisorConnectionScope")]
    public class RemoveHypHypervisorConnectionScopeCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, Position = 1)]
        public string[] Scope { get; set; }

        [Parameter(
            Mandatory = true,
            ParameterSetName = "ByInputObject",
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public HypervisorConnection[] InputObject { get; set; }

        [Parameter(
            Mandatory = true,
            ParameterSetName = "ById",
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public Guid[] HypervisorConnectionUid { get; set; }

        [Parameter(
            Mandatory = true,
            ParameterSetName = "ByName",
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        public string[] HypervisorConnectionName { get; set; }

        /// <summary>
        /// Calls the RemoveHypervisorConnectionScope or RemoveHypervisorConnectionScopeWithLogging method
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Only UID and name arrays reach the proxy, so piped objects overwrite
            // HypervisorConnectionUid with their UIDs. For example, three objects yield three UIDs
            // in the same order.
            if (InputObject != null)
            {
                HypervisorConnectionUid = InputObject.Select(x => x.HypervisorConnectionUid).ToArray();
            }

            ReturnRecord record = Proxy.GetServiceAddedCapability(out string[] capabilities);
            // Returning here means no remove call is made at all when the capability query does
            // not succeed.
            if (!record.Matches(ReturnCode.Success))
            {
                return record;
            }

            // The exact capability string must match. If it is absent, the service is sent the
            // plain remove call, without a logging identifier.
            if (capabilities.Contains("HypervisorConnectionScopeConfigurationLogging"))
            {
                return Proxy.RemoveHypervisorConnectionScopeWithLogging(HypervisorConnectionUid, HypervisorConnectionName, Scope, LoggingId);
            }
            else
            {
                return Proxy.RemoveHypervisorConnectionScope(HypervisorConnectionUid, HypervisorConnectionName, Scope);
            }
        }
    }
}
