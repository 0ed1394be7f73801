/*
 * Exposes the shared get-service-status command under the AppLib name, returning
 * ServiceStatusInfo. Only Constants.Instance is supplied to the base constructor.
 */
namespace Obrotro.AppLibrary.Sdk.Management.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Fma.Sdk.Utilities.Service;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetAppLibServiceStatusCommand : GetServiceStatusCommand
    {
        public GetAppLibServiceStatusCommand()
            : base(Constants.Instance)
        {
        }
    }
}
