/*
 * Remove-ConfigServiceMetadata reuses the shared metadata removal command, defaults to the ById
 * set, and only passes Constants.Instance to its base.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Remove, "ConfigServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        public RemoveConfigServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
