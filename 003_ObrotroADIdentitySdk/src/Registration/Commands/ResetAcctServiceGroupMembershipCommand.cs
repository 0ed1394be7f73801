using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Registration.Commands
{
	/// <summary>
	/// Resets the AcctService group membership of the current host.
	/// </summary>
	[Cmdlet(VerbsCommon.Reset, "AcctServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
	[OutputType(typeof(ServiceInstance))]
	public class ResetAcctServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
	{
		/// <summary>
		/// Constants.Instance selects this service for the shared reset logic in the base command.
		/// </summary>
		public ResetAcctServiceGroupMembershipCommand() : base(Constants.Instance) { }
	}
}
