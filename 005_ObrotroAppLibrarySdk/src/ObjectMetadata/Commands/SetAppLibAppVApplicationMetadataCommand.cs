/*
 * Sets metadata name/value pairs on one or more App-V applications. Targets come from InputObject
 * objects or AppVApplicationUid, and AppVApplicationName is passed along as its own argument. The
 * pairs come from either a Name/Value couple or a Map converted to a string dictionary. They go to
 * Proxy.SetAppLibAppVApplicationMetadata with true and LoggingId, and the proxy's ReturnRecord is
 * returned. A Map that fails conversion ends the command with a terminating error.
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
    /// ById is chosen when the bound parameters match more than one set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AppLibAppVApplicationMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAppLibAppVApplicationMetadataCommand : LoggingCmdletBase
    {
        ////////////////////////////////////////////////////////////
        // PARAMETERS

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public int AppVApplicationUid { get; set; }

        /// <summary>
        /// With a name-based call AppVApplicationUid is unbound, so the uid list carries 0 next to
        /// this name.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public string AppVApplicationName { get; set; }

        /// <summary>
        /// Each AppVApplication contributes only its Uid.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public AppVApplication[] InputObject { get; set; }

        /// <summary>
        /// Outside the Map sets this is the key to write, 1 to 64 characters long.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Supplies the value for Name and is limited to 1000 characters.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// There is no Map-only set, so every Map call also binds a target. Unlike the remove
        /// commands, no missing-target check is needed.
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
            List<int> appVApplicationUids = new List<int>();
            // Object input and uid input are in separate sets, so only one of the two branches
            // applies.
            if (InputObject != null)
            {
                appVApplicationUids.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // Adds 0 when the call is made by name.
                appVApplicationUids.Add(this.AppVApplicationUid);
            }

            Dictionary<string, string> metadata;
            if (Map != null)
            {
                // Every key/value pair that Map converts into is written in the one proxy call.
                metadata = PSObjectToStringDictionaryConverter.Convert(Map);
                // Null marks a Map that could not be read as string pairs, and the command stops
                // before the proxy runs.
                if (metadata == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // A single entry is built from the pair; Name "Owner" with Value "Ops" gives {
                // "Owner": "Ops" }.
                metadata = new Dictionary<string, string>() { { this.Name, this.Value } };
            }

            // Call the proxy
            Dictionary<string, string> resultMetadata;
            // The proxy must assign resultMetadata as an out argument. Process hands back only the
            // ReturnRecord.
            ReturnRecord returnRecord = Proxy.SetAppLibAppVApplicationMetadata(out resultMetadata, appVApplicationUids.ToArray(), AppVApplicationName, metadata, true, LoggingId);
            return returnRecord;
        }
    }
}
