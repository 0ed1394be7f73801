/*
 * Get-ConfigServiceStatus reuses the shared service status command and only passes this SDK's
 * Constants.Instance to the base constructor.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Service;

    [Cmdlet(VerbsCommon.Get, "ConfigServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetConfigServiceStatusCommand : GetServiceStatusCommand
    {
        public GetConfigServiceStatusCommand() : base(Constants.Instance)
        {
        }
    }
}
