using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Task.Commands
{
    /// <summary>
    /// Set property/value pairs of Metadata for the specified task.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ProvTaskMetadata", DefaultParameterSetName = "ById")]
    [OutputType(new[] { typeof(Dictionary<string, string>) })]
    public class SetProvTaskMetadataCommand : SetTaskMetadataCommand
    {
        // Inherits all behaviour from SetTaskMetadataCommand; Constants.Instance selects this
        // service as the target for the metadata.
        public SetProvTaskMetadataCommand()
            : base(Constants.Instance)
        { }
    }
}
