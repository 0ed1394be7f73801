using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Removes a metadata configuration value from a plugin type configuration group
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvMetadataConfiguration")]
    [OutputType(typeof(void))]
    public class RemoveProvMetadataConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the plugin type for which configuration is being changed
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 50)]
        public string PluginType { get; set; }

        /// <summary>
        /// Gets or sets the name for the configuration value
        /// </summary>
        [Parameter(Mandatory = true, Position = 2, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 50)]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// Gets or sets the value for the configuration value
        /// </summary>
        [Parameter(Mandatory = true, Position = 3, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public string ConfigurationValue { get; set; }

        /// <inheritdocs />
        protected override ReturnRecord Process()
        {
            // All three values are checked by PowerShell before this call: name and plugin type
            // must be 1 to 50 characters, and the value must not be null or empty.
            return Proxy.RemoveProvMetadataConfiguration(PluginType, ConfigurationName, ConfigurationValue, LoggingId);
        }
    }
}
