using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Linq;

using Obrotro.Storefront.Sdk.ObjectMetadata;
using Obrotro.Fma.Sdk.CommonCmdlets;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;

namespace Obrotro.Storefront.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Delete metadata for Tasks.
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: RemoveSfTaskMetadata, and
    /// is associated with the ObjectMetadata service.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "SfTaskMetadata", DefaultParameterSetName = Sdk.ParameterSetName.ById)]
    public class RemoveSfTaskMetadataCommand : LoggingCmdletBase
    {
        #region properties

        /// <summary>
        /// Obtain or set the task id.
        /// </summary>
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ById, Mandatory = true, Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByIdMap, Mandatory = true, Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid TaskId { get; set; }

        /// <summary>
        /// Obtain or set the array of Task objects.
        /// </summary>
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByInputObject, Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByInputObjectMap, Mandatory = true, Position = 1, ValueFromPipeline = true)]
        public Task[] InputObject { get; set; }

        /// <summary>
        /// Obtain or set the name.
        /// </summary>
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ById, Mandatory = true)]
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByInputObject, Mandatory = true)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Obtain or set the map of the name/value pairs.
        ///
        /// 'Map' parameter accepts both simple HashTable and complex multi-level dictionary "PSObject" structure.
        /// We will do the conversion manually inside process method, and validate the conversion result.
        /// </summary>
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByIdMap, Mandatory = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByInputObjectMap, Mandatory = true, ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #endregion

        #region methods

        /// <summary>
        /// Overriding LoggingCmdletBase's virtual method
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Obtain the array of task ids.
            var objectIds = new List<Guid>();
            // InputObject decides the source of ids: when Task objects are given, their TaskId
            // values are used and the TaskId parameter is ignored. Only one of the two belongs to
            // any parameter set, so the other one is left at its default.
            if (InputObject != null)
            {
                // Duplicates are not removed. Two Task objects with the same TaskId send that id
                // twice.
                objectIds.AddRange(from x in InputObject select x.TaskId);
            }
            else
            {
                objectIds.Add(TaskId);
            }

            // Determine the map of name/value pairs.
            Dictionary<string, string> map;
            if (Map != null)
            {
                // Map can be a simple Hashtable or a nested PSObject. A null result means the
                // conversion failed, and the check below turns that into an argument-type error
                // naming "Map".
                map = PSObjectToStringDictionaryConverter.Convert(Map);
                 
                // If the conversion failed, then the operation cannot proceed.
                if (map == null)
                {
                    // The error is expected to be thrown here, so the call below is not reached
                    // with a null map.
                    ExceptionThrower.ThrowArgumentTypeExceptionAndUpdateError("Map", "Dictionary<string, string>");
                }
            }
            else
            {
                // In the non-map sets, the single Name becomes a key with a null value. For
                // removal only the keys matter, so Name = "color" sends { "color": null }.
                map = new Dictionary<string, string>
                {
                    { Name, null },
                };
            }

            // The null argument is left unset in every parameter set. Every listed id gets the
            // same set of names to remove.
            return Proxy.RemoveSfTaskMetadata(objectIds.ToArray(), null, map, LoggingId);
        }
        #endregion
    }
}
