/*
 * Adds identity pools to the given scopes. Process first turns pipelined pool objects into their
 * UIDs. It then passes UIDs, names and scope names to the proxy's AddIdentityPoolScope, whose
 * ReturnRecord becomes the cmdlet result.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Scopes.Commands
{
	/// <summary>
	/// This cmdlet claims one or more identity pools into the specified scopes.
	/// </summary>
	[Cmdlet(VerbsCommon.Add, "AcctIdentityPoolScope")]
	public class AddAcctIdentityPoolScopeCommand : LoggingCmdletBase
	{
		/// <summary>
		/// Scope has no parameter set, so it is required in the ByInputObject, ById and ByName sets
		/// alike.
		/// </summary>
		[Parameter(Mandatory = true, Position = 1)]
		public string[] Scope { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ByInputObject", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public IdentityPool[] InputObject { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ById", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public Guid[] IdentityPoolUid { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ByName", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public string[] IdentityPoolName { get; set; }

		protected override ReturnRecord Process()
		{
			// In the ByInputObject set this replaces IdentityPoolUid. In ByName nothing fills it,
			// so the proxy gets a null UID array beside the names.
			if (InputObject != null)
			{
				IdentityPoolUid = InputObject.Select(x => x.IdentityPoolUid).ToArray();
			}

			return Proxy.AddIdentityPoolScope(IdentityPoolUid, IdentityPoolName, Scope);
		}
	}
}
