/*
 * Writes name-value metadata onto one or more high-level operations through the logging service
 * proxy. Process collects the target ids from the piped HighLevelOperation objects or from the
 * single Id. It takes the pairs either from the Map hashtable, checked entry by entry, or from the
 * single Name and Value. It then sends ids, pairs and LoggingId in one proxy call. The four
 * parameter sets pair one id source with one pair source.
 */
using System.Linq;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.ConfigurationLogging.Shared;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// This command sets metadata that can be associated with an operation.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "LogHighLevelOperationMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetHighLevelOperationMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The identifier of the operation.
        /// </summary>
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
        [ValidateLength(1, 64)]
        public string Name { get; set; }
        /// <summary>
        /// Class to hold the Value field for the class that represents a Name-Value pair.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }
        /// <summary>
        /// The hashtable of Name-Value pairs to be written.
        /// </summary>
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = false)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = false)]
        public PSObject Map { get; set; }

        /// <summary>
        /// Writes the operation log metadata
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Every collected id receives the same metadata in the single proxy call below.
            List<System.Guid> ids = new List<System.Guid>();

            // Piped InputObject operations take precedence over Id and contribute one id each.
            if (InputObject != null)
            {
                ids.AddRange(InputObject.Select(x => x.Id));
            }
            else
            {
                ids.Add(Id);
            }
            // This is the same character set as the ValidateCharacters attribute on Name; Map
            // contents are not covered by the parameter attributes, so the loop below repeats the
            // Name and Value rules by hand.
            string invalidChars = "\\/;:#.*?=<>|[]()\"'";
            Dictionary<string, string> metaData;
            if (Map != null)
            {
                metaData = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metaData == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                }

                // One bad pair ends the whole command before the proxy is called: keys need 1 to
                // 64 characters and none of invalidChars, and values need 1 to 1000 characters.
                // For example, a key "a.b" fails on the dot, and a 1001-character value fails on
                // length.
                foreach (var pair in metaData)
                {
                    if (pair.Value.Length > 1000 || pair.Value.Length < 1 || pair.Key.IndexOfAny(invalidChars.ToCharArray()) >= 0 ||
                        pair.Key.Length > 64 || pair.Key.Length < 1)
                    {
                        ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot validate parameter 'Map'. Cannot validate contents on Map."), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                    }
                }
            }
            else
            {
                // The single Name and Value become a one-entry dictionary; the parameter
                // attributes have already checked their lengths and characters.
                metaData = new Dictionary<string, string> {{Name, Value}};
            }

            // The ids and pairs are sent with LoggingId, and the proxy's result is returned as the
            // command's record.
            return Proxy.SetHighLevelOperationMetadata(ids.ToArray(), metaData, LoggingId);
        }
    }
}
