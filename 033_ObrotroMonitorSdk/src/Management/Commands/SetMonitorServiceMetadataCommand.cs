/*
 * Exposes Set-MonitorServiceMetadata with the "ById" default parameter set, returning a string
 * dictionary through the base command given Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Management.Commands
{
    [Cmdlet(VerbsCommon.Set, "MonitorServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetMonitorServiceMetadataCommand : SetServiceMetadataCommand
    {
        public SetMonitorServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
