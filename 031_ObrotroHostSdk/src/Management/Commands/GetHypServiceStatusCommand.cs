using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Host.Sdk.Management.Commands
{
    /// <summary>
    /// Get the status of the Host Plugin Delegator service
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypServiceStatus", SupportsShouldProcess = false)]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetHypServiceStatusCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetServiceStatusCommand
    {
        /// <summary>
        /// Passes this service's constants so the shared status cmdlet targets this service.
        /// </summary>
        public GetHypServiceStatusCommand() : base(Constants.Instance)
        {
        }
    }
}
