/*
 * A deprecated cmdlet that asks the service to update provisioned VMs of one provisioning scheme,
 * named either by scheme name or by scheme Uid, with or without a list of VM names. Each run
 * writes a deprecation warning and then forwards every parameter to a single proxy call, whose
 * record it returns unchanged.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     This cmdlet is deprecated and replaced by Set-ProvVMUpdateTimeWindow
    /// </summary>
    [Cmdlet(VerbsLifecycle.Request, "ProvVMUpdate")]
    public class RequestProvVMUpdateCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The four set names pair a scheme name or Uid with or without VM names. VMName is
        /// mandatory in the two VMName sets and not accepted in the other two, so a null VMName
        /// means no names were supplied.
        /// </summary>
        private const string ParameterSetByProvSchemeName = "ByProvSchemeName";

        private const string ParameterSetByProvSchemeUid = "ByProvSchemeUid";

        private const string ParameterSetByProvSchemeNameAndVMName = "ByProvSchemeNameAndVMName";

        private const string ParameterSetByProvSchemeUidAndVMName = "ByProvSchemeUidAndVMName";


        /// <summary>
        ///     Name of Provisioningscheme
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeName, Mandatory = true, ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameAndVMName, Mandatory = true,
            ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     Uid of Provisioningscheme
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUid, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidAndVMName, Mandatory = true)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     VmName to update its self provisinng disks.If no vmname specified, the self provisioning disks of all vms will be
        ///     updated
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameAndVMName, Mandatory = true, ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidAndVMName, Mandatory = true, ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        [ProvisionedVirtualMachineArrayToStringArray]
        public string[] VMName { get; set; }

        protected override ReturnRecord Process()
        {
            // The warning is written on every call and does not stop the request that follows.
            WriteWarning(
                "This cmdlet has been deprecated and replaced by Set-ProvVMUpdateTimeWindow. Please see the examples in the cmdlet documentation that describe how to transition to the new cmdlet.");

            // Parameters outside the bound set arrive at their defaults, such as a null name,
            // Guid.Empty or a null VMName. Choosing the target is left to the proxy.
            return Proxy.RequestProvVMUpdate(ProvisioningSchemeName, ProvisioningSchemeUid, VMName, LoggingId);
        }
    }
}
