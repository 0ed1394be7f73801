using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Publishes a master provisioned VM image. This does not update the virtual machines in the catalog. This replaces the master VM image used for provisioning new virtual machines and rollback. Use this command before Start-ProvSchemeMaintenanceVM to rollout new VMs of the new image and to enable rollback on existing VMs.
    /// <para type="description">
    /// Use asynchronous running of the Get-ProvScheme cmdlet in order to wait on finish of the process that enables the image to be used by provisioned machines.
    /// </para>
    /// </summary>
    [Cmdlet(VerbsData.Publish, "ProvMasterVMImage")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class PublishProvMasterVMImageCommand : ImageReplicationJobCmdlet
    {
        /// <summary>
        /// These sets take a scheme but no MasterImageVM; Process then rejects them with
        /// IllegalParameter.
        /// </summary>
        private const string ParameterSetPublishOnlyByName = "PublishOnlyByName";
        private const string ParameterSetPublishOnlyByUid = "PublishOnlyByUid";

        /// <summary>
        /// <para type="description">
        /// Type (or site) as well as the path to the master image (virtual machine or snapshot (VHD/VHDX)) in the form of [Site]\VM path\ or [Site]\VM path\snapshot.
        /// NOTE: The long path is support with the slash (/) delimiter in the space of a 255 character limit.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string MasterImageVM { get; set; }

        /// <summary>
        /// Name of the Machine Catalog whose VMs will be affected
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParameterSetPublishOnlyByName, Mandatory = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// UID of the Machine Catalog whose VMs will be affected
        /// </summary>
        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetPublishOnlyByUid, Mandatory = true)]
        public System.Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Do not keep copy of the previous version of the master image for the machine catalog. This disables the ability to rollback to the prior version of the machine catalog.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter DoNotStoreOldImage { get; set; }

        /// <summary>
        /// Variables used when using this command
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = false)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string VhdTemplateSource { get; set; }

        /// <summary>
        /// Variables used when using this command
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = false)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string VhdResultDestination { get; set; }

        /// <summary>
        /// Variables used when using this command
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = false)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string AppScanResultsFile { get; set; }

        /// <summary>
        /// Variables used when using this command
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = false)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string FunctionalLevel { get; set; }


        /// <summary>
        /// An optional note to save with the master image
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = false)]
        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string MasterImageNote { get; set; }


        /// <summary>
        /// value use to set optimization for the Publishing image/snapshot.
        /// </summary>
        public SwitchParameter PreparedImage { get; set; }

        /// <summary>
        /// Whether to allow this cmdlet to run asynchronously. When enabled, this cmdlet outputs the GUID for the job which was run. Use the Get-ProvTask cmdlet to get the status of an async job.
        /// </summary>
        [Parameter(ParameterSetName = "ByName")]
        [Parameter(ParameterSetName = "ByUid")]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        /// When using RunAsynchronously, whether to automatically remove a completed job.
        /// </summary>
        [Parameter(ParameterSetName = "ByName")]
        [Parameter(ParameterSetName = "ByUid")]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }


        ///<inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Forced off on every run, so the prepared image branch below is never reached,
            // whatever the caller passes.
            PreparedImage = false; // CAUTION tech preview restriction enforcement

            // With PreparedImage off, a master image path is required and the work runs through
            // the base job handling.
            if (!PreparedImage.IsPresent)
            {
                if (string.IsNullOrEmpty(MasterImageVM))
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.IllegalParameter);
                }

                return base.Process();
            }

            // The prepared image publish needs the FastImageUpdate capability; without it the
            // command fails with UnsupportedByServer.
            ReturnRecord response = Proxy.GetServiceAddedCapability(out string[] caps);
            if (response.Matches(ReturnCode.Success))
            {
                if (caps.Contains("FastImageUpdate"))
                {
                    response = Proxy.PublishPreparedImage(ProvisioningSchemeUid, ProvisioningSchemeName, DoNotStoreOldImage, LoggingId);
                }
                else
                {
                    return ReturnRecord.CreateRecord(MachineCreationStatus.UnsupportedByServer);
                }
            }
            // A failed capability query is returned unchanged.
            return response;
        }

        ///<inheritdoc/>
        protected override (ReturnRecord, Guid) CreateJob()
        {
            Guid taskId = Guid.Empty;

            // Checks are run before the path lookup, so bad VHD parameters or a missing image path
            // fail without contacting the service.
            ReturnRecord result = ValidateProvidedParameters();

            if (!result.Matches(MachineCreationStatus.Success))
            {
                return (result, taskId);
            }

            // The image path is split into its hosting unit name and the path inside that unit;
            // both go to every publish call below.
            result = CmdletSupport.GetPathStatus(this, VerboseWriter, MasterImageVM, MachineCreationStatus.MasterVMImagePathResolutionFailed, MachineCreationStatus.MasterVMImagePathMustSpecifyHostingUnitFolder, out string hostingUnitName, out string masterImagePath);
            if (result.Matches(MachineCreationStatus.Success))
            {
                result = Proxy.GetServiceAddedCapability(out string[] caps);
                if (result.Matches(ReturnCode.Success))
                {
                    // Only the parameterized call carries the VHD settings, functional level and
                    // note; older services drop them.
                    if (caps.Contains("ParameterizedPublishImage"))
                    {
                        result = Proxy.PublishImageParameterized(out taskId, new PublishImageParameters()
                        {
                            ProvSchemeUid = ProvisioningSchemeUid,
                            ProvSchemeName = ProvisioningSchemeName,
                            MasterImageHostingUnitName = hostingUnitName,
                            MasterImage = masterImagePath,
                            DoNotStoreOldImage = DoNotStoreOldImage,
                            VhdTemplateSource = VhdTemplateSource,
                            VhdResultDestination = VhdResultDestination,
                            AppScanResultsFile = AppScanResultsFile,
                            FunctionalLevel = FunctionalLevel,
                            MasterImageNote = MasterImageNote
                        }, LoggingId);
                    }
                    else
                    {
                        // An empty scheme name selects the UID call; otherwise the name wins even
                        // when a UID is also set.
                        result = string.IsNullOrEmpty(ProvisioningSchemeName) ?
                            Proxy.PublishImageByUid(out taskId, ProvisioningSchemeUid, hostingUnitName, masterImagePath, DoNotStoreOldImage, LoggingId)
                            : Proxy.PublishImageByName(out taskId, ProvisioningSchemeName, hostingUnitName, masterImagePath, DoNotStoreOldImage, LoggingId);
                    }
                }
                else
                {
                    return (result, taskId);
                }
            }

            // A failed path lookup also ends here with an empty task id.
            return (result, taskId);
        }

        /// <summary>
        /// Returns Success or the first parameter rule broken.
        /// </summary>
        private ReturnRecord ValidateProvidedParameters()
        {
            if (!PreparedImage.IsPresent)
            {
                // The three VHD parameters go together: giving any one of them means all three
                // must be non-empty.
                if (!string.IsNullOrEmpty(VhdResultDestination) || !string.IsNullOrEmpty(VhdTemplateSource) || !string.IsNullOrEmpty(AppScanResultsFile))
                {
                    if (string.IsNullOrEmpty(VhdTemplateSource) || string.IsNullOrEmpty(VhdResultDestination) || string.IsNullOrEmpty(AppScanResultsFile))
                    {
                        return ReturnRecord.CreateRecord(MachineCreationStatus.VhdParametersMustBeSupplied);
                    }
                }
            }

            // Required in every case, even when the VHD check above is skipped.
            if (string.IsNullOrEmpty(MasterImageVM))
            {
                return ReturnRecord.CreateRecord(MachineCreationStatus.MasterImageVMParametersMustBeSupplied);
            }
            return ReturnRecord.CreateRecord(MachineCreationStatus.Success);
        }
    }
}
