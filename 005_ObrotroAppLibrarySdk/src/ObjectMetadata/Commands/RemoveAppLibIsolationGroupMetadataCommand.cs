/*
 * Removes metadata entries from one or more isolation groups. It gathers the target group uids,
 * passes the optional group name alongside them, and builds a dictionary of metadata keys. All
 * three go to Proxy.RemoveAppLibIsolationGroupMetadata together with LoggingId. The keys come
 * either from a single Name or from a Map converted by PSObjectToStringDictionaryConverter. On the
 * Map path the code checks for a target before converting, and a Map that cannot be converted
 * stops the command with a terminating error.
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
    /// ById is the set PowerShell falls back on when the bound parameters fit more than one set.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AppLibIsolationGroupMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAppLibIsolationGroupMetadataCommand : LoggingCmdletBase
    {
        ////////////////////////////////////////////////////////////
        // PARAMETERS

        [Parameter(ParameterSetName = "ById", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public int IsolationGroupUid { get; set; }

        /// <summary>
        /// In the name sets IsolationGroupUid is never bound and stays 0, so the uid list sent to
        /// the proxy holds a single 0 beside this name.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [Parameter(ParameterSetName = "ByNameMap", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public string IsolationGroupName { get; set; }

        /// <summary>
        /// Whole group objects are accepted, but only their IsolationGroupUid values are read.
        /// </summary>
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        [Parameter(ParameterSetName = "ByInputObjectMap", Mandatory = true, ValueFromPipeline = true, Position = 1)]
        public IsolationGroup[] InputObject { get; set; }

        /// <summary>
        /// Bound only outside the Map sets; it becomes the single key to remove and must be 1 to 64
        /// characters long.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// ByMap is the only set with no target parameter, so binding it alone always ends in the
        /// missing-target error in Process.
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
            List<int> isolationGroupUids = new List<int>();
            // InputObject and IsolationGroupUid never share a parameter set, so at most one of
            // them is bound here.
            if (InputObject != null)
            {
                isolationGroupUids.AddRange(InputObject.Select(x => x.IsolationGroupUid));
            }
            else
            {
                // Also runs for the name sets, where this adds the unbound value 0.
                isolationGroupUids.Add(this.IsolationGroupUid);
            }

            Dictionary<string, string> metadata;
            if (Map != null)
            {
                // Catches the ByMap set, where no target is given. An explicit IsolationGroupUid
                // of 0 with no name cannot be told apart from an unbound one and is rejected too.
                if (InputObject == null && IsolationGroupUid == default(int) && string.IsNullOrEmpty(IsolationGroupName))
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Please also supply one of the following parameters... InputObject, IsolationGroupUid, IsolationGroupName"), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }

                // A null result means Map could not be turned into string pairs, and the command
                // stops before the proxy is called.
                metadata = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metadata == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ObjectMetadataInvalidParameters, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // The single key is paired with a null value; for example Name "Owner" gives {
                // "Owner": null }.
                metadata = new Dictionary<string, string>() { { this.Name, null } };
            }

            // Call the proxy
            return Proxy.RemoveAppLibIsolationGroupMetadata(isolationGroupUids.ToArray(), IsolationGroupName, metadata, LoggingId);
        }
    }
}
