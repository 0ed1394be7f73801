using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.MachineCreation.Sdk.Cmdlets
{
    /// <summary>
    /// Clears the terminal warning on a provisioned VM and the containing provisioning scheme
    /// </summary>
    [Cmdlet(VerbsCommon.Clear, "ProvSchemeWarning")]
    [OutputType(typeof(ProvisioningScheme))]
    public class ClearProvSchemeWarningCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The name of the target provisioning scheme.
        /// </summary>
        /// <para type="description">
        /// This is a required parameter, that cannot be null or empty and cannot use special characters.
        /// </para>
        [Parameter(
            ParameterSetName = "byName",
            Mandatory = true,
            ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// The UID of the target provisioning schema.
        /// </summary>
        /// <para type="description">
        /// This is a required parameter that must not be empty.
        /// </para>
        [Parameter(
            ParameterSetName = "byUid",
            Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// A switch dictating whether to clear terminal warnings for every VM in the target provisioning scheme.
        /// </summary>
        /// <para type="description">
        /// This is a switch parameter typically associated with powershell cmdlets processing mutliple objects.
        /// If true, the terminal warning will be cleared on all individual VMs and the target provisioning scheme.
        /// </para>
        [Parameter(
            Mandatory = false)]
        public SwitchParameter All { get; set; }
        #region Process

        /// <summary>
        /// Process operations after parameter binding is completed. 
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Filled by the service call and written only when the call succeeds.
            ProvisioningScheme scheme;
            //Call the bridge API to get the scheme.
            var ret = Proxy.ClearProvisioningSchemeWarning(out scheme, new ClearProvisioningSchemeWarningParameters { Name = this.ProvisioningSchemeName, Uid = this.ProvisioningSchemeUid, All = this.All.ToBool() }, this.LoggingId);
            // The updated scheme is written only on success; on failure the returned record alone
            // carries the error.
            if (ret.IsSuccess) WriteObject(scheme);
            return ret;
        }

        #endregion Process
    }
}
