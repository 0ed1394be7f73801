/*
 * Adds scopes to hypervisor connections given by object, UID or name. Piped connection objects are
 * first turned into UIDs. The service is then asked which added capabilities it supports: if that
 * query fails, its record is returned as is; otherwise the logging or plain add call is chosen by
 * whether the logging capability is listed.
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
        VerbsCommon.Add,
        "HypHypervisorConnectionScope")]
    public class AddHypHypervisorConnectionScopeCommand : LoggingCmdletBase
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
        /// Calls the AddHypervisorConnectionScope or AddHypervisorConnectionScopeWithLogging method
        /// </summary>
        protected override ReturnRecord Process()
        {
            // The proxy calls take only UID and name arrays, so each connection object is reduced
            // to its UID. For example, two piped connections become a two-element UID array.
            if (InputObject != null)
            {
                HypervisorConnectionUid = InputObject.Select(x => x.HypervisorConnectionUid).ToArray();
            }

            // This runs before either add call because the choice of call depends on the
            // capabilities returned here.
            ReturnRecord record = Proxy.GetServiceAddedCapability(out string[] capabilities);
            if (!record.Matches(ReturnCode.Success))
            {
                return record;
            }

            // When the capability is listed, the logging variant also receives LoggingId from the
            // base class. Any other list falls back to the plain call below.
            if (capabilities.Contains("HypervisorConnectionScopeConfigurationLogging"))
            {
                return Proxy.AddHypervisorConnectionScopeWithLogging(HypervisorConnectionUid, HypervisorConnectionName, Scope, LoggingId);
            }
            else
            {
                return Proxy.AddHypervisorConnectionScope(HypervisorConnectionUid, HypervisorConnectionName, Scope);
            }
        }
    }
}
