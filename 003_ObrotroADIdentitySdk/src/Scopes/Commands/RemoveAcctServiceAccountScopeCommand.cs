/*
 * Removes service accounts from the given scopes. Account objects from the pipeline are converted
 * to UIDs, so RemoveServiceAccountScope on the proxy is always called with UIDs and scope names.
 * It returns the ReturnRecord.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Scopes.Commands
{
	/// <summary>
	/// This cmdlet removes one or more service accounts from the specified scopes.
	/// </summary>
	[Cmdlet(VerbsCommon.Remove, "AcctServiceAccountScope")]
	public class RemoveAcctServiceAccountScopeCommand : LoggingCmdletBase
	{
		[Parameter(Mandatory = true, Position = 1)]
		public string[] Scope { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ByInputObject", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public ServiceAccount[] InputObject { get; set; }

		[Parameter(Mandatory = true, ParameterSetName = "ById", ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
		public Guid[] ServiceAccountUid { get; set; }

		protected override ReturnRecord Process()
		{
			// Reached only in the ByInputObject set. With ById, the bound ServiceAccountUid is
			// passed as given.
			if (InputObject != null)
			{
				ServiceAccountUid = InputObject.Select(x => x.ServiceAccountUid).ToArray();
			}

			return Proxy.RemoveServiceAccountScope(ServiceAccountUid, Scope);
		}
	}
}
