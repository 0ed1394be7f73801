using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.ConfigurationData.Commands
{
    /// <summary>
    /// Removes the given configuration.
    /// </summary>
    /// <para type="synopsis">
    /// Removes the given configuration.
    /// Removing a configuration requires that the ID of the configuration item is known.
    /// </para>
    /// <para type="description">
    /// The cmdlet is used to remove a configuration.
    /// This is accomplished by using the ID of the configuration item.
    /// </para>
    /// <example>
    ///   <para type="description">
    ///     Removes the configuration with the ID mentioned in the input
    ///   </para>
    ///   <code>
    ///   PS > Remove-ProvServiceConfigurationData -ConfigurationDataId "VMBackupLocation"
    ///   PS > Remove-ProvServiceConfigurationData -ConfigurationDataId "VMBackupLocation" -Force
    ///   </code>
    /// </example>
    [Cmdlet(VerbsCommon.Remove, "ProvServiceConfigurationData")]
    public class RemoveProvServiceConfigurationDataCommand : Obrotro.Fma.Sdk.CommonCmdlets.RemoveServiceConfigurationDataCommand
    {
        /// <summary>
        /// Binds the shared configuration data removal to this service's constants; the item is
        /// chosen by its ConfigurationDataId.
        /// </summary>
        public RemoveProvServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {}
    }
}
