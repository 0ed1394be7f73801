/*
 * Backs a cmdlet that detaches metadata names from one or more tasks. Process resolves task IDs
 * from piped Task objects or from TaskId. It builds a name dictionary from Map or from the single
 * Name and passes both to Proxy.RemoveTaskMetadata under the inherited LoggingId. Unlike the add
 * and set commands, it writes nothing to the pipeline and simply returns the proxy's status.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Removes metadata from a task
    /// </summary>
    public abstract class RemoveTaskMetadataCommand : LoggingCommonCmdletBase
    {
        ///<inheritdoc/>
        protected RemoveTaskMetadataCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Specifies the ID of the task to remove the metadata association from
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
        /// Specifies the Task to remove the metadata association from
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
        /// Specifies the name property of the metadata association being removed
        /// </summary>
        [Parameter(
            Mandatory = true,
            ParameterSetName = "ById")]
        [Parameter(
            Mandatory = true,
            ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        [Alias("Property")]
        public string Name { get; set; }

        /// <summary>
        /// Specifies a map of key/value pairs to remove associations with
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
            // InputObject is non-null only in the ByInputObject sets, so piped Task objects take
            // precedence over TaskId.
            List<Guid> taskIds = new List<Guid>();
            if (InputObject != null)
            {
                // Each Task adds its own TaskId, e.g. three piped tasks give three IDs.
                taskIds.AddRange(InputObject.Select(x => x.TaskId));
            }
            else
            {
                // ById and ByIdMap make TaskId mandatory, giving a one-element list.
                taskIds.Add(TaskId);
            }

            Dictionary<string, string> map;
            if (Map != null)
            {
                // The Map sets carry no Name parameter, so the converted map is the only source of
                // names here.
                map = PSObjectToStringDictionaryConverter.Convert(Map);

                if (map == null)
                {
                    // ThrowTerminatingError throws, so a map that cannot be converted to string
                    // pairs stops processing before any proxy call.
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(
                        new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.InvalidProperty,
                        ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // No Value parameter exists in this command, so the single entry pairs Name with
                // null, e.g. Name "Owner" gives {Owner: null}.
                map = new Dictionary<string, string>
                {
                    { Name, null },
                };
            }

            // The proxy status is returned unchanged; success produces no pipeline output.
            return Proxy.RemoveTaskMetadata(taskIds.ToArray(), null, map, LoggingId);
        }
    }
}
