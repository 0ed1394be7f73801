/*
 * Exposes the shared get-service-configuration-data command under the AppLib name, configured only
 * by passing Constants.Instance to its base constructor.
 */
namespace Obrotro.AppLibrary.Sdk.ConfigurationData.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibServiceConfigurationData")]
    [OutputType(typeof(ServiceConfigurationData))]
    public class GetAppLibServiceConfigurationDataCommand : GetServiceConfigurationDataCommand
    {
        public GetAppLibServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
