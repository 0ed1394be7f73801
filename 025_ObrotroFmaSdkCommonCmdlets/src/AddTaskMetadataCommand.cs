/*
 * Backs a cmdlet that attaches metadata name/value pairs to one or more tasks and writes the
 * resulting metadata back out. Process collects task IDs either from piped Task objects or from
 * TaskId. It builds a string dictionary either from the Map parameter or from the single
 * Name/Value pair. Both go in one Proxy.SetTaskMetadata call under the inherited LoggingId, and on
 * success each returned pair is emitted as a Metadata object. Derived classes only supply the
 * constants passed to the base constructor.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Adds metadata to an existing task
    /// </summary>
    public abstract class AddTaskMetadataCommand : LoggingCommonCmdletBase
    {
        ///<inheritdoc/>
        protected AddTaskMetadataCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Specifies the ID of the task that the metadata will be associated with
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipelineByPropertyName = true,
            Position = 1,
            ValueFromPipeline = true,
            ParameterSetName = "ById")]
        [Parameter(
            Mandatory = true,
            ValueFromPipelineByPropertyName = true,
            Position = 1,
            ValueFromPipeline = true,
            ParameterSetName = "ByIdMap")]
        public Guid TaskId { get; set; }

        /// <summary>
        /// Specifies the Task that the metadata will be associated with
        /// </summary>
        [Parameter(
            Mandatory = true,
            Position = 1,
            ValueFromPipeline = true,
            ParameterSetName = "ByInputObject")]
        [Parameter(
            Mandatory = true,
            Position = 1,
            ValueFromPipeline = true,
            ParameterSetName = "ByInputObjectMap")]
        public Task[] InputObject { get; set; }

        /// <summary>
        /// Specifies the name property of the metadata association
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(
            Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [Alias("Property")]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the value property of the metadata association
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(
            Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// Specifies a map of key/value pairs to create association with
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = true,
            ParameterSetName = "ByIdMap")]
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = true,
            ParameterSetName = "ByInputObjectMap")]
        public PSObject Map { get; set; }

        ///<inheritdoc/>
        protected override ReturnRecord Process()
        {
            // IDs come from one of two sources chosen by parameter set: ById and ByIdMap bind
            // TaskId, while ByInputObject and ByInputObjectMap bind InputObject.
            List<Guid> taskIds = new List<Guid>();
            if (InputObject != null)
            {
                // Every piped Task contributes its TaskId, so two Task objects give a two-element
                // list; duplicates are kept as they are.
                taskIds.AddRange(InputObject.Select(x => x.TaskId));
            }
            else
            {
                // TaskId is mandatory in the ById sets, so exactly one ID is sent in that case.
                taskIds.Add(TaskId);
            }

            Dictionary<string, string> map;
            // Map is bound only in the two Map parameter sets; in the other sets Name and Value
            // are mandatory and are used instead.
            if (Map != null)
            {
                map = PSObjectToStringDictionaryConverter.Convert(Map);

                // A null result means the piped value could not be read as string pairs;
                // ThrowTerminatingError throws, so the proxy call is never reached with a null
                // map.
                if (map == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(
                        new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.InvalidProperty,
                        ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // This gives a single-entry map, e.g. Name "Owner" and Value "ops" yield {Owner:
                // ops}.
                map = new Dictionary<string, string>
                {
                    { Name, Value },
                };
            }

            // All task IDs and the whole map go in one call, and resultMap receives the metadata
            // the proxy reports back. This command passes false where SetTaskMetadataCommand
            // passes true.
            ReturnRecord returnStatus = Proxy.SetTaskMetadata(out Dictionary<string, string> resultMap, taskIds.ToArray(), null, map, false, LoggingId);

            // resultMap is checked for null as well as status, so a successful call that returns
            // no map writes nothing.
            if (returnStatus.IsSuccess && resultMap != null)
            {
                // The true argument enumerates the projection, so each key/value pair reaches the
                // pipeline as its own Metadata object rather than as one collection.
                WriteObject(resultMap.Select(x => new Metadata { Property = x.Key, Value = x.Value }), true);
            }

            // The status goes back to the base class on failure too; nothing is written to the
            // pipeline in that case.
            return returnStatus;
        }
    }
}
