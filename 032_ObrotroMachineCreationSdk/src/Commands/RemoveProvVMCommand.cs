using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Removes one or more Virtual Machines from the manager catalog.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Delete all vms in a provisioning schemeuid.
    ///     </para>
    ///     <para>
    ///         This example removes all vms in a provisioning schemeuid.
    ///     </para>
    /// </example>
    /// <example>
    ///     <para>
    ///         Delete a few vms in a provisioning schemeuid.
    ///     </para>
    ///     <para>
    ///         This example removes a few vms in a provisioning schemeuid.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Remove, "ProvVM")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class RemoveProvVMCommand : LongRunningJobCmdlet
    {
        #region Parameter Sets

        /// <summary>
        /// Both set names are used only in attributes. The scheme is chosen later by testing
        /// whether the name is empty, not by reading the set name.
        /// </summary>
        protected const string ParameterSetByName = "ByName";

        protected const string ParameterSetByUid = "ByUid";

        #endregion

        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, ValueFromPipelineByPropertyName = true,
            Position = 1)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true, Position = 1)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the names of the vms to remove.
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        [ProvisionedVirtualMachineArrayToStringArray]
        public string[] VMName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Parameter to specify if only to purge the VMs from the Database and it does not cleanup the VM from the actual
        ///         hypervisor (vsphere/xen)
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PurgeDBOnly { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Parameter to specify if only to forget the VMs from the hypervisor (Currently only applicable for External
        ///         HostingUnit)
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter ForgetVM { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         This field is used by the Long Running Job Framework.
        ///     </para>
        /// </summary>
        [Parameter]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         This field is used by the Long Running Job Framework.
        ///     </para>
        /// </summary>
        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { set; get; }

        /// <summary>
        /// Returns the service result together with the job id the long-running job framework
        /// tracks. Guid.Empty means no job was created.
        /// </summary>
        protected override ValueTuple<ReturnRecord, Guid> CreateJob()
        {
            // VMName is validated as not null, but the fallback keeps the log line from throwing
            // if the method is called without parameter binding.
            VerboseWriter("Removing VMs " + string.Join(", ", VMName ?? new[] {"(null)"}));
            if (string.IsNullOrEmpty(ProvisioningSchemeName))
                VerboseWriter("Provisioning scheme by UID " + ProvisioningSchemeUid);
            else
                VerboseWriter("Provisioning scheme by Name " + ProvisioningSchemeName);

            // The two switches conflict, so the call is refused before contacting the service, and
            // no job id is returned.
            if (PurgeDBOnly && ForgetVM)
            {
                return (ReturnRecord.CreateRecord(MachineCreationStatus.CannotUsePurgeDBOnlyWithForgetVM),
                    Guid.Empty);
            }

            // ForgetVM is passed for two separate service arguments. The argument order must match
            // the proxy signature, because the three bools are positional.
            var ret = Proxy.RemoveVMs(out var jobId, ProvisioningSchemeName, ProvisioningSchemeUid, VMName,
                PurgeDBOnly.ToBool(), ForgetVM.ToBool(), ForgetVM.ToBool(), LoggingId);
            return (ret, jobId);
        }
    }
}
