/*
 * Set-ConfigServiceMetadata reuses the shared metadata set command, defaults to the ById set, and
 * only hands Constants.Instance to its base constructor.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System.Collections.Generic;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Set, "ConfigServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetConfigServiceMetadataCommand : SetServiceMetadataCommand
    {
        public SetConfigServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
