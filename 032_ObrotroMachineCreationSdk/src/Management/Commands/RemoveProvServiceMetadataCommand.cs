/*
 * Exposes Remove-ProvServiceMetadata, defaulting to the ById parameter set, as a subclass of a
 * shared metadata-removal command that holds all of its logic.
 */
using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Management.Commands
{
    /// <summary>
    /// Delete Metadata for the specified service.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveProvServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        /// <summary>
        /// The only input given to the base is Constants.Instance.
        /// </summary>
        public RemoveProvServiceMetadataCommand():base(Constants.Instance)
        { }
    }
}
