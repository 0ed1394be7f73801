/*
 * Removes named metadata entries from one or more high-level operations through the logging
 * service proxy. Process first gathers the target operation ids, either from the piped
 * HighLevelOperation objects or from the single Id. It then builds the names to remove, either
 * from the Map hashtable or from the single Name. Both go to the proxy in one call, together with
 * LoggingId. Each of the four parameter sets pairs one id source with one name source.
 */
using System.Linq;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.ConfigurationLogging.Shared;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.ConfigurationLogging.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// This command removes metadata associated with an operation.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "LogHighLevelOperationMetadata", DefaultParameterSetName = "ById")]
    public class RemoveHighLevelOperationMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The identifier of the operation. Mandatory.
        /// </summary>
        [FilterParameter]
        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public System.Guid Id { get; set; }
        /// <summary>
        /// The HighLevelOperations objects
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public HighLevelOperation[] InputObject { get; set; }
        /// <summary>
        /// Class to hold the Name field;
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLengthOrNullAttribute(1, 64)]
        [AllowNull]
        public string Name { get; set; }
        /// <summary>
        /// The hashtable of Name-Value pairs to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipelineByPropertyName = false)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = false)]
        public PSObject Map { get; set; }
        /// <summary>
        /// Removes the operation log metadata
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Every id in this list gets the same removal, and all of them go to the proxy in a
            // single call.
            List<System.Guid> ids = new List<System.Guid>();

            // InputObject takes precedence: when operations are piped in, Id is ignored and each
            // piped operation contributes its Id, so three piped operations give three ids.
            if (InputObject != null)
            {
                ids.AddRange(InputObject.Select(x => x.Id));
            }
            else
            {
                ids.Add(Id);
            }
            Dictionary<string, string> metaData = new Dictionary<string, string>();

            // Map and Name belong to different parameter sets, so only one of them is bound for a
            // given call.
            if (Map != null)
            {
                metaData = PSObjectToStringDictionaryConverter.Convert(Map);
                // A null result from the converter is reported as a binding failure on Map;
                // ThrowTerminatingError ends the command, so the null never reaches the proxy.
                if (metaData == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Only names matter for removal, so the single Name becomes a key with a null
                // value; a null Name, which AllowNull lets through, sends a null dictionary
                // instead of a one-entry one.
                metaData = Name == null ? null : new Dictionary<string, string> {{Name, null}};
            }

            return Proxy.RemoveHighLevelOperationMetadata(ids.ToArray(), metaData, LoggingId);
        }
    }
}
