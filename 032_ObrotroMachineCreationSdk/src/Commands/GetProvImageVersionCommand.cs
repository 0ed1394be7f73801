namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    /// <summary>
    /// This cmdlet retrieve ImageVersion object from underlying data store.
    /// </summary>
    [OutputType(typeof(ImageVersion))]
    [Cmdlet(VerbsCommon.Get, ObjectType.Prov + ObjectType.Image + ObjectType.Version)]
    public class GetProvImageVersionCommand : CommonGetCmdletBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the ImageVersionUid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ImageVersionUid { get; set; }

        /// <summary>
        /// Gets or sets the ImageVersionNumber
        /// </summary>
        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameter]
        public int ImageVersionNumber { get; set; }

        /// <summary>
        /// Gets or sets the ImageDefinitionUid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ImageDefinitionUid { get; set; }

        /// <summary>
        /// Gets or sets the ImageDefinitionName.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string ImageDefinitionName { get; set; }
        #endregion Properties
    }
}
