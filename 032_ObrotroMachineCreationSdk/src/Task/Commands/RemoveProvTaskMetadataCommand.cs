/*
 * Exposes Remove-ProvTaskMetadata with ById as the default parameter set, and all of its logic
 * lives in the shared task-metadata removal base.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Task.Commands
{
    /// <summary>
    /// Delete Metadata for the specified task.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvTaskMetadata", DefaultParameterSetName = "ById")]
    public class RemoveProvTaskMetadataCommand : RemoveTaskMetadataCommand
    {
        /// <summary>
        /// The base is built with Constants.Instance and nothing else.
        /// </summary>
        public RemoveProvTaskMetadataCommand()
            : base(Constants.Instance)
        { }
    }
}
