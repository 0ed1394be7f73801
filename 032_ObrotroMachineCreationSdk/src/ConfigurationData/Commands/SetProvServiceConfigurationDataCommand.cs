using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.ConfigurationData.Commands
{
    /// <summary>
    /// Sets Machine Creation Service configuration data.
    /// </summary>
    /// <para type="synopsis">
    /// Creates or modifies configuration items of Machine Creation Services. 
    /// </para>
    /// <para type="description">
    /// All the parameters are required. This cmdlet will persist the configuration in the machine creation database.
    /// </para>
    /// <example>
    ///   <para type="description">
    ///     Modifies or creates a configuration data item with name VMBackupLocation, type VMBackupLocation with a value c:\share.
    ///   </para>
    ///   <code>
    ///   PS > Set-ProvServiceConfigurationData -ConfigurationDataId "VMBackupLocation" -PluginType "VMBackupLocation" -ConfigurationValue @("c:\share")
    ///   </code>
    /// </example>
    /// <example>
    ///   <para type="description">
    ///     Modifies or creates a configuration data item with name SDK_Staging_File, type StagingRepository with a value $GUID:\hello.exe, which points to the hello.exe uploaded in a staging repository on a hypervisor connection.
    ///   </para>
    ///   <code>
    ///   PS > Set-ProvServiceConfigurationData -ConfigurationDataId "SDK_Staging_File" -PluginType "StagingRepository" -ConfigurationValue "$GUID:\hello.exe"
    ///   </code>
    /// </example>
    [Cmdlet(VerbsCommon.Set, "ProvServiceConfigurationData")]
    [OutputType(typeof(ServiceConfigurationData))]
    public class SetProvServiceConfigurationDataCommand : Obrotro.Fma.Sdk.CommonCmdlets.SetServiceConfigurationDataCommand
    {
        /// <summary>
        /// Binds the shared create-or-modify configuration data cmdlet to this service's constants,
        /// so values are stored in this service's database.
        /// </summary>
        public SetProvServiceConfigurationDataCommand()
            : base(Constants.Instance)
        {}
    }
}
