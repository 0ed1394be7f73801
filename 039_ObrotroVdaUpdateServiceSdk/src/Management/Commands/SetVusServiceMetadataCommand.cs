using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Management.Commands
{
    /// <summary>Sets the specified VusService metadata collection.</summary>
    [Cmdlet(VerbsCommon.Set, "VusServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetVusServiceMetadataCommand : SetServiceMetadataCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.Management.Commands.SetVusServiceMetadataCommand" /> class.
        /// </summary>
        public SetVusServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
