/*
 * Backs a cmdlet that writes metadata name/value pairs onto one or more tasks and emits the
 * resulting map. Process follows the same path as the add command. Task IDs come from piped Task
 * objects or from TaskId, the pairs come from Map or from Name and Value, and one
 * Proxy.SetTaskMetadata call carries both with the inherited LoggingId. It differs from the add
 * command in three ways: it passes true for the boolean argument, it writes the returned
 * dictionary unchanged rather than as Metadata objects, and its Name has no Property alias.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Sets metadata on a task
    /// </summary>
    public abstract class SetTaskMetadataCommand : LoggingCommonCmdletBase
    {
        ///<inheritdoc/>
        protected SetTaskMetadataCommand(IConstants constants)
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
            // The task source depends on the parameter set: InputObject is bound only in
            // ByInputObject and ByInputObjectMap, and TaskId only in the ById sets.
            List<Guid> taskIds = new List<Guid>();
            if (InputObject != null)
            {
                // Each piped Task adds one ID, duplicates included.
                taskIds.AddRange(InputObject.Select(x => x.TaskId));
            }
            else
            {
                // TaskId is mandatory in ById and ByIdMap, so this yields exactly one ID.
                taskIds.Add(TaskId);
            }

            Dictionary<string, string> map;
            if (Map != null)
            {
                // A null conversion result marks a Map value that cannot be used as string pairs.
                map = PSObjectToStringDictionaryConverter.Convert(Map);

                if (map == null)
                {
                    // The terminating error throws, so the proxy never receives a null map.
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(
                        new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.InvalidProperty,
                        ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Name and Value are mandatory in the non-Map sets, so this map has exactly one
                // entry, e.g. {Owner: ops}.
                map = new Dictionary<string, string>
                {
                    { Name, Value },
                };
            }

            // Passes true for the flag that AddTaskMetadataCommand sets to false; resultMap
            // receives the map reported back.
            ReturnRecord returnStatus = Proxy.SetTaskMetadata(out Dictionary<string, string> resultMap, taskIds.ToArray(), null, map, true, LoggingId);

            if (returnStatus.IsSuccess)
            {
                // Written without enumeration, so the whole dictionary reaches the pipeline as a
                // single object.
                WriteObject(resultMap);
            }

            // A failure status goes back to the base class without any pipeline output.
            return returnStatus;
        }
    }
}
