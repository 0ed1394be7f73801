/*
 * Sets metadata on one or more libraries. Library uids are taken from InputObject or LibraryUid,
 * and LibraryName is carried as a separate argument. The name/value pairs come from Name and Value
 * or from a Map converted by PSObjectToStringDictionaryConverter. These go to
 * Proxy.SetAppLibLibraryMetadata with true and LoggingId, and its ReturnRecord is returned. A Map
 * that cannot be converted triggers a terminating error before the call.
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
    /// PowerShell settles on ById when a binding matches several sets.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AppLibLibraryMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAppLibLibraryMetadataCommand : LoggingCmdletBase
    {
        ////////////////////////////////////////////////////////////
        // PARAMETERS

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public int LibraryUid { get; set; }

        /// <summary>
        /// A by-name call leaves LibraryUid at 0, so the list holds 0 alongside this name.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public string LibraryName { get; set; }

        /// <summary>
        /// Only the Uid of each Library object is taken.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public Library[] InputObject { get; set; }

        /// <summary>
        /// The single key for the non-Map sets, 1 to 64 characters.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Paired with Name as that key's value, up to 1000 characters.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// Every Map set here requires a target as well, so a Map can never arrive without one.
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
            List<int> libraryUids = new List<int>();
            // Object and uid inputs belong to separate sets, so one of these branches covers each
            // call.
            if (InputObject != null)
            {
                libraryUids.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // Adds 0 when the library is given by name.
                libraryUids.Add(this.LibraryUid);
            }

            Dictionary<string, string> metadata;
            if (Map != null)
            {
                // Every pair from the converted Map is set in a single request.
                metadata = PSObjectToStringDictionaryConverter.Convert(Map);
                // A null dictionary means Map was not convertible, and the command ends before the
                // proxy is reached.
                if (metadata == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Name "Owner" with Value "Ops" produces the single entry { "Owner": "Ops" }.
                metadata = new Dictionary<string, string>() { { this.Name, this.Value } };
            }

            // Call the proxy
            Dictionary<string, string> resultMetadata;
            // The proxy assigns resultMetadata through out, and Process returns the ReturnRecord
            // alone.
            ReturnRecord returnRecord = Proxy.SetAppLibLibraryMetadata(out resultMetadata, libraryUids.ToArray(), LibraryName, metadata, true, LoggingId);
            return returnRecord;
        }
    }
}
