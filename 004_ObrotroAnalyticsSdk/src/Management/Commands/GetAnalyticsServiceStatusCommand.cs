/*
 * Exposes Get-AnalyticsServiceStatus by reusing GetServiceStatusCommand with the Analytics
 * constants, which supply the service's endpoint, log and status codes.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Analytics.Sdk.Management.Commands
{
    /// <summary>
    /// Get the status of the service
    /// </summary>
    [Cmdlet("Get", "AnalyticsServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetAnalyticsServiceStatusCommand : GetServiceStatusCommand
    {
        public GetAnalyticsServiceStatusCommand() : base(Constants.Instance) { }
    }
}
