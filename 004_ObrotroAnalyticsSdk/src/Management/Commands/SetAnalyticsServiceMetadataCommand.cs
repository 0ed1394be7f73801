/*
 * Exposes Set-AnalyticsServiceMetadata through the shared SetServiceMetadataCommand, configured
 * with the Analytics constants; its declared output is a string-to-string dictionary.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.Management.Commands
{
    /// <summary>
    /// Set service metadata by ID.
    /// </summary>
    [Cmdlet("Set", "AnalyticsServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(System.Collections.Generic.Dictionary<string, string>))]
    public class SetAnalyticsServiceMetadataCommand : SetServiceMetadataCommand
    {
        public SetAnalyticsServiceMetadataCommand() : base(Constants.Instance) { }
    }
}
