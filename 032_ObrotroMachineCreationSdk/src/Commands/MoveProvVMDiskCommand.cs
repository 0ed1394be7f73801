/*
 * Starts a job that moves the disks of named provisioned VMs to a destination storage, with the
 * scheme identified by name or by UID. CreateJob logs the inputs and asks the service proxy to
 * move the disks. It then returns the call's status together with the job ID for the
 * long-running-job base class to handle. RunAsynchronously and PurgeJobOnSuccess are exposed here
 * as cmdlet parameters.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    #pragma warning disable CA1711 // Identifiers should not have incorrect suffix
    [Cmdlet(VerbsCommon.Move, "ProvVMDisk")]
    #pragma warning restore CA1711 // Identifiers should not have incorrect suffix
    [OutputType(typeof(System.Guid))]
    [OutputType(typeof(System.Management.Automation.PSCustomObject))]
    public class MoveProvVMDiskCommand : LongRunningJobCmdlet
    {
        protected const string ParameterSetByName = "ByName";
        protected const string ParameterSetByUid = "ByUid";

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true, Position = 1)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        [ProvisionedVirtualMachineArrayToStringArray]
        public string[] VMName { get; set; }

        [Parameter(Mandatory = true)]
        public string DestinationStorageId { get; set; }

        [Parameter(Mandatory = false)]
        public DiskMovingType DiskType { get; set; }

        [Parameter]
        public override SwitchParameter RunAsynchronously { get; set; }

        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }

        protected override (ReturnRecord ReturnStatus, Guid Guid) CreateJob()
        {
            // An empty name means the ByUid parameter set is in use, so the UID is the identifier
            // logged.
            if (string.IsNullOrEmpty(ProvisioningSchemeName))
            {
                VerboseWriter("Provisioning scheme by UID " + ProvisioningSchemeUid);
            }
            else 
            {
                VerboseWriter("Provisioning scheme by Name " + ProvisioningSchemeName);
            }

            // The "(null)" fallback keeps string.Join from receiving a null array when building
            // the log line.
            VerboseWriter("Move VMs " + string.Join(", ", VMName ?? new[] { "(null)" }) + " disks to storage" + DestinationStorageId);

            // DiskType is sent as its enum member name, and when the parameter is omitted that is
            // the name of the enum's default value.
            var ret = Proxy.MoveVMDisks(out var jobId, ProvisioningSchemeName, ProvisioningSchemeUid, VMName, DestinationStorageId, DiskType.ToString(), LoggingId);
            return (ret, jobId);
        }
    }
}
