/*
 * Exposes Remove-AnalyticsServiceMetadata on the shared RemoveServiceMetadataCommand; the
 * constructor passes the Analytics constants and the base does the work.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.Management.Commands
{
    /// <summary>
    /// Remove service metadata by ID.
    /// </summary>
    [Cmdlet("Remove", "AnalyticsServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAnalyticsServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        public RemoveAnalyticsServiceMetadataCommand() : base(Constants.Instance) { }
    }
}
