using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.VdaUpdateService.Sdk.Management.Commands
{
    /// <summary> Gets a Vus Service status.</summary>
    [Cmdlet(VerbsCommon.Get, "VusServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetVusServiceStatusCommand : GetServiceStatusCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.Management.Commands.GetVusServiceStatusCommand" /> class.
        /// </summary>
        public GetVusServiceStatusCommand() : base(Constants.Instance)
        {
        }
    }
}
