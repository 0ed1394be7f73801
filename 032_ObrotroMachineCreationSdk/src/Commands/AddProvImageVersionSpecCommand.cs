namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// This cmdlet creates a new ImageVersionSpec object in the underlying data store.
    /// </summary>
    [OutputType(typeof(ImageVersionSpec))]
    [Cmdlet(VerbsCommon.Add, ObjectType.Prov + ObjectType.Image + ObjectType.Version + ObjectType.Spec)]
    public class AddProvImageVersionSpecCommand : LoggingCmdletBase
    {
        #region Constants

        /// <summary>
        /// [Private Constants] Private const strings while identifying the parameter set.
        /// </summary>
        private const string ParameterSetByName = "ByName";
        /// <summary>
        /// Parameter set names; ByUid takes image version and hosting unit UIDs, ByName takes
        /// definition name, version number and hosting unit name.
        /// </summary>
        private const string ParameterSetByUid = "ByUid";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ImageVersionUid of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByUid)]
        [StringToGuidConverter]
        public Guid ImageVersionUid { get; set; }

        /// <summary>
        /// Gets or sets the ImageDefinitionName of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByName,
            ValueFromPipelineByPropertyName = true)]
        public string ImageDefinitionName { get; set; }

        /// <summary>
        /// Gets or sets the ImageVersionNumber of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByName,
            ValueFromPipelineByPropertyName = true)]
        public int ImageVersionNumber { get; set; }

        /// <summary>
        /// Gets or sets the HostingUnitUid of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByUid)]
        [StringToGuidConverter]
        public Guid HostingUnitUid { get; set; }

        /// <summary>
        /// Gets or sets the HostingUnitName of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByName)]
        public string HostingUnitName { get; set; }

        /// <summary>
        /// Gets or sets the ImagePath of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByName)]
        [Parameter(
            Mandatory = true,
            ParameterSetName = ParameterSetByUid)]
        public string MasterImagePath { get; set; }

        /// <summary>
        /// Gets or sets the Metadata of ImageVersionSpec to be added.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull()]
        [ValidateNameCharacters(MachineCreationStringLengths.InvalidNameEntities)]
        public Hashtable Metadata { get; set; }
        #endregion Properties

        #region Protected Methods
        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            ReturnRecord result;
            string[] features;
            // The capability query must succeed before adding; its result is not checked for a
            // specific feature, and on failure its record is returned unchanged.
            result = this.Proxy.GetServiceAddedCapability(out features);
            if (result.Matches(ReturnCode.Success))
            {
                // The master image is a provider path below a hosting unit; the service gets the
                // hosting unit name and the path inside it.
                result = CmdletSupport.GetPathStatus(this, VerboseWriter, this.MasterImagePath, MachineCreationStatus.MasterVMImagePathResolutionFailed, MachineCreationStatus.MasterVMImagePathMustSpecifyHostingUnitFolder, out string masterImageHostingUnitName, out string masterImage);
                if (!result.Matches(MachineCreationStatus.Success))
                {
                    return result;
                }

                // Identifiers from the unused parameter set go as null, Guid.Empty or 0. A null
                // metadata value throws when it is converted to a string.
                result = this.Proxy.AddProvImageVersionSpecParameterized(
                    out ImageVersionSpec imageVersionSpec,
                    new AddProvImageVersionSpecParameters
                    {
                        ImageVersionUid = this.ImageVersionUid,
                        ImageDefinitionName = this.ImageDefinitionName,
                        ImageVersionNumber = this.ImageVersionNumber,
                        HostingUnitUid = this.HostingUnitUid,
                        HostingUnitName = this.HostingUnitName,
                        MasterImageHostingUnitName = masterImageHostingUnitName,
                        MasterImage = masterImage,
                        Metadata = this.Metadata?.Keys.Cast<object>().ToDictionary(x => x.ToString(), x => this.Metadata[x].ToString())
                    },
                    this.LoggingId);
                if (result.IsSuccess)
                {
                    this.WriteObject(imageVersionSpec);
                }
            }

           return result;
        }
        #endregion Protected Methods
    }
}
