/*
 * Exposes the shared set-service-configuration-data command under the AppLib name. All behaviour
 * is inherited, and only Constants.Instance is supplied through the constructor.
 */
namespace Obrotro.AppLibrary.Sdk.ConfigurationData.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Set, "AppLibServiceConfigurationData")]
    [OutputType(typeof(ServiceConfigurationData))]
    public class SetAppLibServiceConfigurationDataCommand : SetServiceConfigurationDataCommand
    {
        public SetAppLibServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
