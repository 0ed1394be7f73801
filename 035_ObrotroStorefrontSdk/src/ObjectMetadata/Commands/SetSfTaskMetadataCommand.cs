using System;
using System.Linq;
using System.Collections.Generic;
using System.Management.Automation;

using Obrotro.Storefront.Sdk.ObjectMetadata;
using Obrotro.Fma.Sdk.CommonCmdlets;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;
using Obrotro.Storefront.Sdk.Commands;

namespace Obrotro.Storefront.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: SetSfTaskMetadata, and
    /// is associated with the ObjectMetadata service.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "SfTaskMetadata", DefaultParameterSetName = Sdk.ParameterSetName.ById)]
    [OutputType(typeof(Dictionary<string,string>))]
    public class SetSfTaskMetadataCommand : LoggingCmdletBase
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
        /// Obtain or set the value.
        /// </summary>
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ById, Mandatory = true)]
        [Parameter(ParameterSetName = Sdk.ParameterSetName.ByInputObject, Mandatory = true)]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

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
            // values are used and the TaskId parameter is ignored.
            if (InputObject != null)
            {
                // Duplicate TaskIds are sent as they are, and each id gets the same map.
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
                // conversion failed, and the check below reports it as an argument-type error
                // naming "Map".
                map = PSObjectToStringDictionaryConverter.Convert(Map);

                // If the conversion failed, then the operation cannot proceed.
                if (map == null)
                {
                    // The error is expected to be thrown here, so the proxy call is not reached
                    // with a null map.
                    ExceptionThrower.ThrowArgumentTypeExceptionAndUpdateError("Map", "Dictionary<string, string>");
                }
            }
            else
            {
                // Name is checked to 1–64 characters with no reserved characters. Value allows the
                // empty string but is otherwise limited to at most 1000 characters. Name =
                // "color", Value = "red" gives { "color": "red" }.
                map = new Dictionary<string, string>
                {
                    { Name, Value },
                };
            }

            // The returned metadata dictionary is received but never written to the pipeline. Only
            // the ReturnRecord goes back to the caller.
            Dictionary<string, string> metadataDictionary;
            return Proxy.SetSfTaskMetadata(out metadataDictionary, objectIds.ToArray(), null, map, true, LoggingId);
        }
        #endregion
    }
}
