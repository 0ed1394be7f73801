using System;
using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Scopes.Commands
{
    /// <summary>
    /// Removes scope membership from a provisioning scheme.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeScope")]
    public class RemoveProvSchemeScopeCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets a list of scope guids
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        public string[] Scope { get; set; }

        /// <summary>
        /// Gets or sets a list of concerned provisioning scheme(s).
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public ProvisioningScheme[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets a list of concerned provisioning scheme(s) Uids.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid[] ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets a list of concerned provisioning scheme(s) name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string[] ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Command processing method
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Piped scheme objects are turned into their Uids, so the proxy call takes the same
            // shape as in the ById set.
            if (InputObject != null)
            {
                // This overwrites ProvisioningSchemeUid; the parameter sets keep InputObject and
                // ProvisioningSchemeUid from being bound at the same time.
                ProvisioningSchemeUid = Array.ConvertAll(InputObject, x => x.ProvisioningSchemeUid);
            }

            // Either the Uid array or the name array is null, according to the parameter set that
            // was bound, and the scopes are removed from whichever is given.
            return Proxy.RemoveProvisioningSchemeScope(ProvisioningSchemeUid, ProvisioningSchemeName, Scope);
        }
    }
}
