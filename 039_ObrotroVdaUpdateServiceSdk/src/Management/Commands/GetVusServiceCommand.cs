using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Management.Commands
{
    /// <summary> Gets a list of VusServices.</summary>
    [Cmdlet(VerbsCommon.Get, "VusService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetVusServiceCommand : GetServiceCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.Management.Commands.GetVusServiceCommand" /> class.
        /// </summary>
        public GetVusServiceCommand() : base(Constants.Instance)
        {
        }
    }
}
