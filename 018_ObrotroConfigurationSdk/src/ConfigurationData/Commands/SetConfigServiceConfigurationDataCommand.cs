using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.ConfigurationData.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    ///     Stores data to be associated with a specified service.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ConfigServiceConfigurationData")]
    [OutputType(typeof (ServiceConfigurationData))]
    public class SetConfigServiceConfigurationDataCommand : SetServiceConfigurationDataCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetConfigServiceConfigurationDataCommand"/> class.
        /// </summary>
        public SetConfigServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
