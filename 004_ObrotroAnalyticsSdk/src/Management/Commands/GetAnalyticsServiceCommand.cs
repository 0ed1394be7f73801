/*
 * Exposes Get-AnalyticsService by binding the shared GetServiceCommand to the Analytics constants;
 * the base supplies all parameters and behaviour.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.Management.Commands
{
    /// <summary>
    /// Get a Name and Service
    /// </summary>
    [Cmdlet("Get", "AnalyticsService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetAnalyticsServiceCommand : GetServiceCommand
    {
        public GetAnalyticsServiceCommand() : base(Constants.Instance) { }
    }
}
