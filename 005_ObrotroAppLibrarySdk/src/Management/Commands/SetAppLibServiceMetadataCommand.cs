/*
 * Exposes the shared set-service-metadata command under the AppLib name, returning a string
 * dictionary. Only Constants.Instance is supplied to the base constructor.
 */
namespace Obrotro.AppLibrary.Sdk.Management.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Set, "AppLibServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(System.Collections.Generic.Dictionary<string, string>))]
    public class SetAppLibServiceMetadataCommand : SetServiceMetadataCommand
    {
        public SetAppLibServiceMetadataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
