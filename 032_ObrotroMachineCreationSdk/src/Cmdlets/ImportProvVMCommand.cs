using System;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.MachineCreation.Sdk.Cmdlets
{
    /// <summary>
    /// Imports externally provisionsED VMs and associate them to a provisioning scheme
    /// </summary>
    [Cmdlet(VerbsData.Import,"ProvVM")]
    [OutputType(typeof(ProvisionedVirtualMachine))]
    public class ImportProvVMCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The name of the target provisioning scheme.
        /// </summary>
        /// <para type="description">
        /// This is a required parameter, that cannot be null or empty and cannot use special characters.
        /// </para>
        [Parameter(
            ParameterSetName = "byName",
            Mandatory = false,
            ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// The UID of the target provisioning scheme.
        /// </summary>
        /// <para type="description">
        /// This is a required parameter that must not be empty.
        /// </para>
        [Parameter(
            ParameterSetName = "byUid",
            Mandatory = false)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// A JSON serialized ProvisioningVirtualMachineData containing details of the VMs to be imported.
        /// </summary>
        /// <para type="description">
        /// The ProvisioningVirtualMachineData that is serialized into a json object is a list thinstances which that contain a VMName, InventoryPath and a HostedMachineId for a VM
        /// that has been created external to MCS and has not been associated with a provisioning scheme.
        /// </para>
        [Parameter(
            ValueFromPipelineByPropertyName = true,
            Mandatory = true)]
        public string ProvisioningVirtualMachineData { get; set; }
        #region Process

        /// <summary>
        /// Process operations after parameter binding is completed. 
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Both scheme selectors are optional, so the service receives whichever the user set
            // and must resolve the scheme itself.
            ImportProvVmModel[] tvm;
            // Call the bridge API to import Prov VM(s)
            var ret = Proxy.ImportProvVM(out tvm, this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.ProvisioningVirtualMachineData, this.LoggingId);

            // A successful call with a null result writes nothing rather than a null object.
            if (ret.IsSuccess && tvm != null)
                WriteObject(tvm, true);

            return ret;
        }

        #endregion Process
    }
}
