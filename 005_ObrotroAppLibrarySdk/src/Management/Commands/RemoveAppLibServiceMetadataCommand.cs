/*
 * Exposes the shared remove-service-metadata command under the AppLib name, configured only by
 * passing Constants.Instance to the base constructor.
 */
namespace Obrotro.AppLibrary.Sdk.Management.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Remove, "AppLibServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAppLibServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        public RemoveAppLibServiceMetadataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
