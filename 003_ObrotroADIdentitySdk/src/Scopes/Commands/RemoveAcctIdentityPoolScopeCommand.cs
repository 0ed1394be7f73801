/*
 * Removes identity pools from the given scopes. It mirrors the add cmdlet, except that UIDs, names
 * and scope names go to the proxy's RemoveIdentityPoolScope. Pipelined pool objects are first
 * reduced to their UIDs.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Scopes.Commands
{
	/// <summary>
	/// This cmdlet removes one or more identity pools from the specified scopes.
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "AcctIdentityPoolScope")]
	public class RemoveAcctIdentityPoolScopeCommand : LoggingCmdletBase
	{
		/// <summary>
		/// Scope belongs to no parameter set, so it is mandatory in every set.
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
			// This overwrites IdentityPoolUid for pipelined objects. In the ByName set
			// IdentityPoolUid stays null, and the proxy receives only names.
			if (InputObject != null)
			{
				IdentityPoolUid = InputObject.Select(x => x.IdentityPoolUid).ToArray();
			}

			return Proxy.RemoveIdentityPoolScope(IdentityPoolUid, IdentityPoolName, Scope);
		}
	}
}
