using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.ConfigurationData.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    ///     Removes configuration data entries from the database.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ConfigServiceConfigurationData")]
    public class RemoveConfigServiceConfigurationDataCommand : RemoveServiceConfigurationDataCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveConfigServiceConfigurationDataCommand"/> class.
        /// </summary>
        public RemoveConfigServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
