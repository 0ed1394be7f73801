namespace Obrotro.MachineCreation.Sdk.Scopes.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    using Obrotro.Fma.Sdk.Filtering;

    /// <summary>
    /// Get scoped objects.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ProvScopedObject")]
    [OutputType(new[] { typeof(ScopedObject) })]
    public class GetProvScopedObjectCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Gets or sets the guid of the scope
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid? ScopeId { get; set; }

        /// <summary>
        /// Gets or sets name of the scope
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string ScopeName { get; set; }

        /// <summary>
        /// Gets or sets type of object
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public ScopedObjectType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the id of the object
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the name of the scoped object
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string ObjectName { get; set; }

        /// <summary>
        /// Gets or sets description of the scoped object
        /// </summary>
        [Parameter]
        [FilterParameter]
        public string Description { get; set; }
    }
}
