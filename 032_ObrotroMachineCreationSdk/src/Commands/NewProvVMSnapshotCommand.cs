using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Create new user visible Snapshots for Provisioned VMs associated with a provisioning scheme
    /// </summary>
    [Cmdlet(VerbsCommon.New, "ProvVMSnapshot")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class NewProvVMSnapshotCommand : LongRunningJobCmdlet
    {

        /// <summary>
        /// The only two parameter sets; VMName is optional in both, so a scheme alone is enough to
        /// bind.
        /// </summary>
        private const string BySchemeNameAndVMNameParameterSet = "BySchemeNameAndVMName";
        private const string BySchemeIdAndVMNameParameterSet = "BySchemeIdAndVMName";

        /// <summary>
        /// Name of the provisioning scheme.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMNameParameterSet, Mandatory = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// UID of the provisioning scheme.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeIdAndVMNameParameterSet, Mandatory = true)]
        public System.Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// Name of the Active Directory Account that corresponds to the provisioned VM.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = BySchemeIdAndVMNameParameterSet, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeNameAndVMNameParameterSet, Mandatory = false)]
        public string[] VMName { get; set; } = Array.Empty<string>();

        /// <summary>
        /// Gets or sets a constant string that would be a prefix in the name of the Snapshot.\ Example : If you supply 'Obrotro' as the constant string, the Created snapshot would follow the notation 'Obrotro-MMddyyyyHHmm', where 'MMddyyyyHHmm' is the current timestamp
        /// </summary>
        [Parameter]
        public string SnapshotNamingScheme { get; set; }

        /// <summary>
        /// Gets or sets a boolean that defines whether the Snapshot should be protected from Deletion outside of Machine Creation Service
        /// </summary>
        [Parameter]
        public SwitchParameter DeletionProtected { get; set; }

        /// <summary>
        /// Gets or sets a boolean that defines whether the Snapshot should be Visible to the Admin
        /// </summary>
        [Parameter]
        public SwitchParameter UserVisible { get; set; }

        /// <summary>
        /// Gets or sets a boolean that defines whether the Snapshot should be created immediately or on the next reboot of the VM
        /// </summary>
        [Parameter]
        public SwitchParameter Immediate { get; set; }

        /// <summary>
        /// Whether to allow this cmdlet to run asynchronously. When enabled, this cmdlet outputs the GUID for the job which was run. Use the Get-ProvTask cmdlet to get the status of an async job.
        /// </summary>
        [Parameter()]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        /// When using RunAsynchronously, whether to automatically remove a completed job.
        /// </summary>
        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }

        /// <summary>
        /// See: <see cref="LongRunningJobCmdlet.CreateJob"/>
        /// </summary>
        protected override (ReturnRecord, Guid) CreateJob()
        {
            // Stays empty when the Immediate check fails, so no task is reported.
            Guid taskId = Guid.Empty;

            ReturnRecord response;

            // Snapshots are only requested when Immediate is given; otherwise no service call is
            // made.
            if(!Immediate)
            {
                // A plain string return value is built here in place of a service status, carrying
                // the reason for the refusal.
                response = new ReturnRecord();
                response.ReturnType = "String";
                response.ReturnValue = "Enabled 'Immediate' flag is required";
            }
            else
            {
                // VMName defaults to an empty array, so leaving it out sends an empty list, never
                // null.
                response = Proxy.NewVmSnapshot(out taskId, new NewVmSnapshotParameters { ProvisioningSchemeName = ProvisioningSchemeName, ProvisioningSchemeUid = ProvisioningSchemeUid, VMNames = VMName, SnapshotNamingScheme = SnapshotNamingScheme, DeletionProtected = DeletionProtected, UserVisible = UserVisible }, LoggingId);
            }

            return (response, taskId);
        }
    }
}
