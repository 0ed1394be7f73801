/*
 * Adds service accounts to the given scopes. Pipelined account objects are reduced to their UIDs,
 * so the proxy's AddServiceAccountScope always receives UIDs plus scope names. Its ReturnRecord is
 * the cmdlet result.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Scopes.Commands
{
	/// <summary>
	/// This cmdlet claims one or more service accounts into the specified scopes.
	/// </summary>
	[Cmdlet(VerbsCommon.Add, "AcctServiceAccountScope")]
	public class AddAcctServiceAccountScopeCommand : LoggingCmdletBase
	{
		[Parameter(Mandatory = true, Position = 1)]
		public string[] Scope { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ByInputObject", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public ServiceAccount[] InputObject { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ById", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public Guid[] ServiceAccountUid { get; set; }

		protected override ReturnRecord Process()
		{
			// Only the ByInputObject set reaches this branch. In ById the bound UIDs go through
			// unchanged.
			if (InputObject != null)
			{
				ServiceAccountUid = InputObject.Select(x => x.ServiceAccountUid).ToArray();
			}

			return Proxy.AddServiceAccountScope(ServiceAccountUid, Scope);
		}
	}
}
