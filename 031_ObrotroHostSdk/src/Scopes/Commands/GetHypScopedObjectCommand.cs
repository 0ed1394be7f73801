using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Host.Sdk;
using Obrotro.Host.Sdk.Resources;

namespace Obrotro.Host.Sdk.Scopes.Commands
{
    /// <summary>
    /// Lists objects tied to scopes; every parameter is an optional filter, and those left unset do
    /// not restrict the results.
    /// </summary>
    [Cmdlet(
        VerbsCommon.Get,
        "HypScopedObject")]
    [OutputType(typeof(ScopedObject))]
    public class GetHypScopedObjectCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Filters for objects associated with the specified scope UID
        /// </summary>
        [Parameter(
            ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid? ScopeId { get; set; }

        /// <summary>
        /// Filters for objects associated with the specified scope name
        /// </summary>
        [Parameter(
            ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public String ScopeName { get; set; }

        /// <summary>
        /// Filters for objects of the specified type
        /// </summary>
        [Parameter(
            ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public ScopedObjectType ObjectType { get; set; }

        /// <summary>
        /// Filters for objects with the specified object UID
        /// </summary>
        [Parameter(
            ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public String ObjectId { get; set; }

        /// <summary>
        /// Filters for objects with the specified object name
        /// </summary>
        [Parameter(
            ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public String ObjectName { get; set; }

        /// <summary>
        /// Filters for objects with the specified description
        /// </summary>
        [Parameter]
        [FilterParameter]
        public String Description { get; set; }

    }
}
