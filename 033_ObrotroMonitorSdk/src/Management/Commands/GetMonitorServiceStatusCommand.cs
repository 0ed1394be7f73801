/*
 * Exposes Get-MonitorServiceStatus, which outputs ServiceStatusInfo and inherits all behaviour
 * from the base command given Constants.Instance.
 */
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Monitor.Sdk.Management.Commands
{
	[Cmdlet(VerbsCommon.Get, "MonitorServiceStatus")]
	[OutputType(typeof(ServiceStatusInfo))]
	public class GetMonitorServiceStatusCommand : GetServiceStatusCommand
	{

		public GetMonitorServiceStatusCommand() : base(Constants.Instance)
		{
		}
	}
}
