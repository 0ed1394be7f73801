/*
 * Sets service metadata for this service by reusing the shared SetServiceMetadataCommand,
 * configured by Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Management.Commands
{
    [Cmdlet("Set", "ProvServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetProvServiceMetadataCommand: SetServiceMetadataCommand
    {
        public SetProvServiceMetadataCommand() 
            : base(Constants.Instance)
        {
        }
    }
}
