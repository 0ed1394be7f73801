using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.ConfigurationData.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    ///     Returns data associated with a specified service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigServiceConfigurationData")]
    [OutputType(typeof (ServiceConfigurationData))]
    public class GetConfigServiceConfigurationDataCommand : GetServiceConfigurationDataCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConfigServiceConfigurationDataCommand"/> class.
        /// </summary>
        public GetConfigServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
