/*
 * Declares the filter parameters of Get-AcctScopedObject. Each is marked FilterParameter and is
 * left for PropertyFilteringGetCmdletBase to turn into a query for ScopedObject results.
 */
using Obrotro.Fma.Sdk.Filtering;
using System;
using System.Management.Automation;
using static Obrotro.ADIdentity.DataModel.ScopedObject;

namespace Obrotro.ADIdentity.Sdk.Scopes.Commands
{
	[Cmdlet(VerbsCommon.Get, "AcctScopedObject")]
	[OutputType(typeof(ScopedObject))]
	public class GetAcctScopedObjectCommand : PropertyFilteringGetCmdletBase
	{
		[Parameter(ValueFromPipelineByPropertyName = true)]
		[FilterParameter]
		public Guid? ScopeId { get; set; }

		[Parameter(ValueFromPipelineByPropertyName = true)]
		[FilterParameter]
		public string ScopeName { get; set; }

		/// <summary>
		/// ObjectType is a non-nullable enum, so unlike ScopeId it holds a value even when unbound.
		/// </summary>
		[Parameter(ValueFromPipelineByPropertyName = true)]
		[FilterParameter]
		public ScopedObjectType ObjectType { get; set; }

		[Parameter(ValueFromPipelineByPropertyName = true)]
		[FilterParameter]
		public string ObjectId { get; set; }

		[Parameter(ValueFromPipelineByPropertyName = true)]
		[FilterParameter]
		public string ObjectName { get; set; }

		/// <summary>
		/// Description is the only filter that cannot be bound by property name from pipeline
		/// input.
		/// </summary>
		[Parameter]
		[FilterParameter]
		public string Description { get; set; }
	}
}
