namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    /// <summary>
    /// This cmdlet retrieve ImageDefinition object from underlying data store.
    /// </summary>
    [OutputType(typeof(ImageDefinition))]
    [Cmdlet(VerbsCommon.Get, ObjectType.Prov + ObjectType.Image + ObjectType.Definition)]
    public class GetProvImageDefinitionCommand : CommonGetCmdletBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the ImageDefinitionUid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ImageDefinitionUid { get; set; }

        /// <summary>
        /// Gets or sets the ImageDefinitionName parameter.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateLength(MachineCreationStringLengths.MinNameLen, MachineCreationStringLengths.MaxNameLen)]
        [ValidateCharacters(MachineCreationStringLengths.InvalidNameEntities)]
        [FilterParameter]
        public string ImageDefinitionName { get; set; }
        #endregion Properties
    }
}
