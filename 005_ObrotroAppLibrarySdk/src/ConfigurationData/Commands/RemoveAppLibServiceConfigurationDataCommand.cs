/*
 * Exposes the shared remove-service-configuration-data command under the AppLib name. The
 * constructor binds it to Constants.Instance and adds nothing else.
 */
namespace Obrotro.AppLibrary.Sdk.ConfigurationData.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Remove, "AppLibServiceConfigurationData")]
    public class RemoveAppLibServiceConfigurationDataCommand : RemoveServiceConfigurationDataCommand
    {
        public RemoveAppLibServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
