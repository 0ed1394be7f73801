/*
 * Writes metadata name/value pairs to one or more App-V packages. It builds an array of package
 * uids from InputObject or AppVPackageUid and keeps AppVPackageName as a separate argument. The
 * metadata comes from either Name and Value or a Map run through
 * PSObjectToStringDictionaryConverter. Everything is passed to Proxy.SetAppLibAppVPackageMetadata
 * with true and LoggingId. An unconvertible Map raises a terminating error first.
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
    /// PowerShell resolves ambiguous bindings to ById.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AppLibAppVPackageMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAppLibAppVPackageMetadataCommand : LoggingCmdletBase
    {
        ////////////////////////////////////////////////////////////
        // PARAMETERS

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public int AppVPackageUid { get; set; }

        /// <summary>
        /// In the name sets AppVPackageUid is left unbound, so 0 is what goes into the uid list.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public string AppVPackageName { get; set; }

        /// <summary>
        /// Only the Uid of each AppVPackage is collected.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public AppVPackage[] InputObject { get; set; }

        /// <summary>
        /// Bound only in the non-Map sets and used as the single key; length 1 to 64.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// The value stored under Name, at most 1000 characters.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// Each set that takes Map also requires a target parameter, so Process does not check for
        /// a missing target here.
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
            List<int> appVPackageUids = new List<int>();
            // The object and uid parameters never appear in the same set, so exactly one branch
            // fits a given call.
            if (InputObject != null)
            {
                appVPackageUids.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // A call by name puts the default 0 here.
                appVPackageUids.Add(this.AppVPackageUid);
            }

            Dictionary<string, string> metadata;
            if (Map != null)
            {
                // The converted Map may hold several pairs, and they are all sent together.
                metadata = PSObjectToStringDictionaryConverter.Convert(Map);
                // A null dictionary means conversion failed, and the command halts before the
                // proxy is called.
                if (metadata == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Builds one entry, for example { "Owner": "Ops" } from Name "Owner" and Value
                // "Ops".
                metadata = new Dictionary<string, string>() { { this.Name, this.Value } };
            }

            // Call the proxy
            Dictionary<string, string> resultMetadata;
            // resultMetadata is filled by the proxy through out; only the ReturnRecord is returned
            // from Process.
            ReturnRecord returnRecord = Proxy.SetAppLibAppVPackageMetadata(out resultMetadata, appVPackageUids.ToArray(), AppVPackageName, metadata, true, LoggingId);
            return returnRecord;
        }
    }
}
