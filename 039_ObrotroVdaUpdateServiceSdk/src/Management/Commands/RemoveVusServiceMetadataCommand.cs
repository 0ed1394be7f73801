using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Management.Commands
{
    /// <summary> Removes the specified service metadata.</summary>
    [Cmdlet(VerbsCommon.Remove, "VusServiceMetadata", DefaultParameterSetName = "ById")]
    
    public class RemoveVusServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.Management.Commands.RemoveVusServiceMetadataCommand" /> class.
        /// </summary>
        public RemoveVusServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
