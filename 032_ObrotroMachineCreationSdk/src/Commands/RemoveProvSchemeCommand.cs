using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Removes an specified provisioning scheme
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvScheme", DefaultParameterSetName = "ParameterSetByName")]
    [OutputType(typeof(void))]
    public class RemoveProvSchemeCommand : LongRunningJobCmdlet
    {
        /// <summary>
        /// Gets or sets the machine catalog name for the provisioning scheme that must be removed
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByName", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the machine catalog id for the provisioning scheme that must be removed
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByUid", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public System.Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the information about VMs is to be deleted. In case of cloned VM, the information of VM is deleted even if the value is set as false
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PurgeDBOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the VMs are only forgotten and are not destroyed
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter ForgetVM { get; set; }

        ///<inheritdoc/>
        [Parameter()]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        /// When using RunAsynchronously, whether to automatically remove a completed job.
        /// </summary>
        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // PurgeDBOnly and ForgetVM cannot be combined; this is refused before any service
            // call.
            if (PurgeDBOnly.ToBool())
            {
                if (ForgetVM.ToBool())
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.CannotUsePurgeDBOnlyWithForgetVM);
                }
            }
            // The capability decides between a tracked background task and a direct call.
            ReturnRecord response = Proxy.GetServiceAddedCapability(out string[] caps);
            if (!response.IsSuccess)
            {
                return response;
            }
            if (caps.Contains("RemoveProvSchemeLongRunningTask"))
            {
                // The base class runs CreateJob below, where both switches are forwarded.
                return base.Process();
            }
            else
            {
                // An older service cannot purge only the database or run in the background, so
                // these options are refused instead of being quietly ignored.
                if (PurgeDBOnly.ToBool())
                {
                    VerboseWriter($"The {nameof(PurgeDBOnly)} option is not available with the current version of CVAD. Please upgrade the DDC.");
                    return ReturnRecord.CreateRecord(MachineCreationStatus.CannotUsePurgeDBOnlyWithOldVersionOfCVAD);
                }
                if (RunAsynchronously.ToBool())
                {
                    VerboseWriter($"The {nameof(RunAsynchronously)} option is not available with the current version of CVAD. Please upgrade the DDC.");
                    return ReturnRecord.CreateRecord(MachineCreationStatus.DatabaseMissingCapabilities);
                }
                // We already check the ForgetVM parameter.
                return Proxy.RemoveProvisioningScheme(ProvisioningSchemeName, ProvisioningSchemeUid, ForgetVM.ToBool(), LoggingId);
            }
        }

        /// <inheritdoc />
        protected override (ReturnRecord, Guid) CreateJob()
        {
            // Name and UID are both sent; which one is set depends on the parameter set used.
            return (Proxy.RemoveProvisioningSchemeParameterized(out Guid taskId, new RemoveProvSchemeParameters()
            {
                ProvSchemeName = ProvisioningSchemeName,
                ProvSchemeUid = ProvisioningSchemeUid,
                PurgeDBOnly = PurgeDBOnly.ToBool(),
                ForgetVM = ForgetVM.ToBool(),
            }, LoggingId), taskId);
        }
    }
}
