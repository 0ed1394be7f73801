/*
 * Exposes the shared service-instance query as the Get-AcctServiceInstance cmdlet; its only
 * behaviour is passing Constants.Instance to the GetServiceInstanceCommand base.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Registration.Commands
{
	[Cmdlet(VerbsCommon.Get, "AcctServiceInstance", DefaultParameterSetName = "AllScripts")]
	[OutputType(typeof(ServiceInstance))]
	public class GetAcctServiceInstanceCommand : GetServiceInstanceCommand
	{
		public GetAcctServiceInstanceCommand() : base(Constants.Instance) { }
	}
}
