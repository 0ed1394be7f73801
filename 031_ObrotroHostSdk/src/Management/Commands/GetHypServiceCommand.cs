/*
 * Get-HypService cmdlet built entirely on the shared GetServiceCommand base, with AllScripts as
 * its default parameter set. The constructor only passes Constants.Instance.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Host.Sdk.Management.Commands
{
    /// <summary>
    /// Get the HPD service
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypService", SupportsShouldProcess = false, DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetHypServiceCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetServiceCommand
    {
        public GetHypServiceCommand() : base(Constants.Instance)
        {
        }
    }
}
