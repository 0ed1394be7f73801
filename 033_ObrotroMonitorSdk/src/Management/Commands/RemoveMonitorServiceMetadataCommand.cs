/*
 * Exposes Remove-MonitorServiceMetadata with the "ById" default parameter set, delegating
 * everything to the base command with Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Management.Commands
{
    [Cmdlet(VerbsCommon.Remove, "MonitorServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveMonitorServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        public RemoveMonitorServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
