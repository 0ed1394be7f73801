using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Scopes.Commands
{
    /// <summary>
    /// Add scope membership to a provisioning scheme.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "ProvSchemeScope")]
    public class AddProvSchemeScopeCommand : LoggingCmdletBase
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
            // Piped scheme objects are reduced to their Uids, so the proxy only ever receives Uids
            // or names and never whole objects.
            if (InputObject != null)
            {
                // This overwrites any ProvisioningSchemeUid value; ByInputObject and ById are
                // separate parameter sets, so both are not expected together.
                ProvisioningSchemeUid = Array.ConvertAll(InputObject, x => x.ProvisioningSchemeUid);
            }

            // Exactly one of the Uid or name arrays is normally non-null, depending on the
            // parameter set; the other is passed as null.
            return Proxy.AddProvisioningSchemeScope(ProvisioningSchemeUid, ProvisioningSchemeName, Scope);
        }
    }
}
