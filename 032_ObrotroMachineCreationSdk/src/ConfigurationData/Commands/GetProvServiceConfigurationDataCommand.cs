using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.ConfigurationData.Commands
{
    /// <summary>
    /// Gets Machine Creation Service configuration data.
    /// </summary>
    /// <para type="synopsis">
    /// Gets Machine Creation Service configuration data items.
    /// </para>
    /// <para type="description">
    /// You can specify @Obrotro.Fma.Sdk.CommonCmdlets.FilterPropertiesAttribute.DefaultFilterProperty@ parameter to filter on ConfigurationDataId.
    /// </para>
    /// <example>
    ///   <para type="description">
    ///     Gets MCS configuration items whose ConfigurationDataId matches the input.
    ///   </para>
    ///   <code>
    ///   PS > Get-ProvServiceConfigurationData "VMBackupLocation"
    ///   </code>
    /// </example>
    /// <example>
    ///   <para type="description">
    ///     Gets MCS configuration items whose ConfigurationDataId matches the input, case-insensitively.
    ///   </para>
    ///   <code>
    ///   PS > Get-ProvServiceConfigurationData "vmbackuplocation"
    ///   </code>
    /// </example>
    /// <example>
    ///   <para type="description">
    ///     Gets MCS configuration items whose ConfigurationDataId starts with the input.
    ///   </para>
    ///   <code>
    ///   PS > Get-ProvServiceConfigurationData "VMB*"
    ///   </code>
    /// </example>
    /// <example>
    ///   <para type="description">
    ///     Gets MCS configuration items whose ConfigurationDataId contains the input.
    ///   </para>
    ///   <code>
    ///   PS > Get-ProvServiceConfigurationData "*VMB*"
    ///   </code>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "ProvServiceConfigurationData")]
    [OutputType(typeof(ServiceConfigurationData))]
    public class GetProvServiceConfigurationDataCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetServiceConfigurationDataCommand
    {
        /// <summary>
        /// Binds the shared configuration data query, including its wildcard and case-insensitive
        /// filtering, to this service's constants.
        /// </summary>
        public GetProvServiceConfigurationDataCommand()
            : base(Constants.Instance){    }
    }
}
