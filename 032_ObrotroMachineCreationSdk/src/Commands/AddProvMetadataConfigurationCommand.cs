using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Adds configuration data.
    /// </summary>
    /// <para type="synopsis">
    /// Adds a configuration.
    /// </para>
    /// <para type="description">
    /// This cmdlet will add a configuration.
    /// </para>
    /// <para type="description">
    /// All the parameters are required. Underlying configration attribute may or may not be mandatory.
    /// </para>
    /// <example>
    ///   <para type="description">
    ///     Adds a configuration value for a plugin.
    ///   </para>
    ///   <code>
    ///   Add-ProvMetadataConfiguration -PluginType "VCenter" -ConfigurationName "VCenterPassword" -ConfigurationValue PLACEHOLDER_PASSWORD
    ///   </code>
    /// </example>
    [Cmdlet(VerbsCommon.Add, "ProvMetadataConfiguration")]
    [OutputType(typeof(void))]
    public class AddProvMetadataConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Identity of the plugin holding the configuration.
        /// </summary>
        [Parameter(
            Mandatory = true,
            Position = 1)]
        [ValidateLength(1, 50)]
        public string PluginType { get; set; }

        /// <summary>
        /// Configuration identifier
        /// </summary>
        [Parameter(Mandatory = true, Position = 2)]
        [ValidateLength(1, 50)]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// Configuration value
        /// </summary>
        /// <para type="description">
        /// <para>This an mandatory parameter.</para>
        /// <para>configurationValue1, configurationValue2</para>
        /// <para>This is a required parameter, that cannot be null or empty. Value should be string separated by ', '.</para>
        /// </para>
        [Parameter(
            Mandatory = true,
            Position = 3)]
        [ValidateNotNullOrEmpty]        
        public string ConfigurationValue { get; set; }

        #region Process

        /// <summary>
        /// Process operations after parameter binding is completed. 
        /// </summary>
        protected override ReturnRecord Process()
        {   
            //Call the bridge API to Add
            var ret = Proxy.AddProvMetadataConfiguration(this.PluginType, this.ConfigurationName, this.ConfigurationValue, LoggingId);
            // The service can report a warning alongside its result; it is surfaced through
            // WriteWarning without turning the call into a failure.
            if (ret.OtherData.ContainsKey("Warning"))
            {
                WriteWarning(ret.OtherData["Warning"]);
            }
            
            return ret;
        }

        #endregion Process
    }
}
