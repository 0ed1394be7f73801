/*
 * Removes metadata entries from one or more libraries. It collects library uids from InputObject
 * or LibraryUid and takes an optional LibraryName. The keys come from either one Name or a
 * converted Map. All of it is handed to Proxy.RemoveAppLibLibraryMetadata with LoggingId. A Map
 * given without any target, or one that cannot be converted to string pairs, raises a terminating
 * error before the proxy is reached.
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
    /// When the bound parameters fit several sets, PowerShell resolves to ById.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibLibraryMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAppLibLibraryMetadataCommand : LoggingCmdletBase
    {
        ////////////////////////////////////////////////////////////
        // PARAMETERS

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public int LibraryUid { get; set; }

        /// <summary>
        /// The name sets leave LibraryUid unbound, so the uid list holds 0 while this name travels
        /// to the proxy as a separate argument.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public string LibraryName { get; set; }

        /// <summary>
        /// Only the Uid of each Library object is used.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public Library[] InputObject { get; set; }

        /// <summary>
        /// Used outside the Map sets as the one key to remove, 1 to 64 characters long.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// The ByMap set binds no target at all, so using Map on its own always fails the target
        /// check in Process.
        /// </summary>
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "ByMap", Mandatory = true, ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        ////////////////////////////////////////////////////////////
        // PROCESS

        protected override ReturnRecord Process()
        {
            // Process the inputs
            List<int> libraryUids = new List<int>();
            // InputObject and LibraryUid sit in different parameter sets, so one branch covers
            // each case.
            if (InputObject != null)
            {
                libraryUids.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // For ByName and ByNameMap this adds the default 0.
                libraryUids.Add(this.LibraryUid);
            }

            Dictionary<string, string> metadata;
            if (Map != null)
            {
                // Rejects ByMap calls that name no library. A LibraryUid explicitly set to 0 looks
                // identical to an unbound one and is refused in the same way.
                if (InputObject == null && LibraryUid == default(int) && string.IsNullOrEmpty(LibraryName))
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Please also supply one of the following parameters... InputObject, LibraryUid, LibraryName"), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }

                // The converter signals failure with null, which is turned into a terminating
                // binding error.
                metadata = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metadata == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // The key's value stays null; Name "Owner" yields { "Owner": null }.
                metadata = new Dictionary<string, string>() { { this.Name, null } };
            }

            // Call the proxy
            return Proxy.RemoveAppLibLibraryMetadata(libraryUids.ToArray(), LibraryName, metadata, LoggingId);
        }
    }
}
