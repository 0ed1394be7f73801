/*
 * Exposes the shared get-service command under the AppLib name, configured only by passing
 * Constants.Instance to the base constructor.
 */
namespace Obrotro.AppLibrary.Sdk.Management.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetAppLibServiceCommand : GetServiceCommand
    {
        public GetAppLibServiceCommand()
            : base(Constants.Instance)
        {
        }
    }
}
