/*
 * Sets metadata on one or more isolation groups. It gathers group uids from InputObject or
 * IsolationGroupUid, forwards IsolationGroupName unchanged, and builds the metadata from Name and
 * Value or from a converted Map. The three are passed with true and LoggingId to
 * Proxy.SetAppLibIsolationGroupMetadata. A Map that cannot become a string dictionary stops the
 * command with a terminating error.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.AppLibrary.Sdk.ObjectMetadata;

namespace Obrotro.AppLibrary.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// ById is the fallback set for ambiguous bindings.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AppLibIsolationGroupMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAppLibIsolationGroupMetadataCommand : LoggingCmdletBase
    {
        ////////////////////////////////////////////////////////////
        // PARAMETERS

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public int IsolationGroupUid { get; set; }

        /// <summary>
        /// By-name calls leave IsolationGroupUid at 0, and that 0 is sent in the uid list next to
        /// this name.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public string IsolationGroupName { get; set; }

        /// <summary>
        /// Group objects are reduced to their IsolationGroupUid values.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public IsolationGroup[] InputObject { get; set; }

        /// <summary>
        /// The key written in the non-Map sets, 1 to 64 characters long.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// The value written under Name, no more than 1000 characters.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// Map is always bound together with a target parameter here, since no Map-only set exists.
        /// </summary>
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        ////////////////////////////////////////////////////////////
        // PROCESS

        protected override ReturnRecord Process()
        {
            // Process the inputs
            List<int> isolationGroupUids = new List<int>();
            // Isolation groups expose IsolationGroupUid rather than Uid, so that is the property
            // read from each object.
            if (InputObject != null)
            {
                isolationGroupUids.AddRange(InputObject.Select(x => x.IsolationGroupUid));
            }
            else
            {
                // For the name sets the unbound uid contributes 0.
                isolationGroupUids.Add(this.IsolationGroupUid);
            }

            Dictionary<string, string> metadata;
            if (Map != null)
            {
                // All pairs in the converted Map are set in one call.
                metadata = PSObjectToStringDictionaryConverter.Convert(Map);
                // Conversion failure shows up as null, and a terminating error is raised before
                // the proxy runs.
                if (metadata == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // One pair from the parameters; Name "Owner" and Value "Ops" give { "Owner": "Ops"
                // }.
                metadata = new Dictionary<string, string>() { { this.Name, this.Value } };
            }

            // Call the proxy
            Dictionary<string, string> resultMetadata;
            // The out argument resultMetadata is assigned by the proxy; the method returns only
            // the ReturnRecord.
            ReturnRecord returnRecord = Proxy.SetAppLibIsolationGroupMetadata(out resultMetadata, isolationGroupUids.ToArray(), IsolationGroupName, metadata, true, LoggingId);
            return returnRecord;
        }
    }
}
