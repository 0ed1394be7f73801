/*
 * Remove-ConfigEdgeServerMetadata is a PowerShell cmdlet that deletes named metadata from edge
 * servers through a single Proxy call. The target servers are given by EdgeServerUid, by
 * EdgeServerName or by EdgeServer objects from Get-ConfigEdgeServer. The names to delete come from
 * Name or from a Map hashtable, which together make six parameter sets. Process collects the
 * target GUIDs and builds a dictionary keyed by the names to delete. It passes both, together with
 * EdgeServerName, to the proxy and returns the proxy's ReturnRecord without writing any pipeline
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Deletes metadata associated with an existing edge server.
    /// </summary>
    /// <para type="link">Get-ConfigEdgeServerMetadata</para>
    /// <para type="link">Set-ConfigEdgeServerMetadata</para>
    [Cmdlet(VerbsCommon.Remove, "ConfigEdgeServerMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigEdgeServerMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// GUID of the edge server.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid EdgeServerUid { get; set; }

        /// <summary>
        /// Name of the edge server.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string EdgeServerName { get; set; }

        /// <summary>
        /// EdgeServer object returned by a call to Get-ConfigEdgeServer.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1,
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1,
            ValueFromPipeline = true)]
        public EdgeServer[] InputObject { get; set; }

        /// <summary>
        /// Name of the metadata to be deleted.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Hashtable to hold one or more pairs of a metadata property name and its associated value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #region Command Logic
        /// <summary>
        /// Hands the proxy's ReturnRecord straight back to LoggingCmdletBase as the command's
        /// result.
        /// </summary>
        protected override ReturnRecord Process()
        {
            List<Guid> edgeServerUidList = new List<Guid>();
            // InputObject is non-null only in the ByInputObject sets, and in every other set the
            // else branch runs.
            if (InputObject != null)
            {
                // Takes each EdgeServer's Uid in array order, keeping any duplicates.
                edgeServerUidList.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // In the ByName and ByNameMap sets EdgeServerUid is never bound, so this adds
                // Guid.Empty, the default value of Guid, while EdgeServerName is passed alongside
                // at the call below.
                edgeServerUidList.Add(EdgeServerUid);
            }

            Dictionary<string, string> eliminateDictionary;
            // Map is null in the three non-map sets, where Name is mandatory.
            if (Map == null)
            {
                // The key is the name to delete and the value is left null, so Name "Color" gives
                // { Color: null }.
                eliminateDictionary = new Dictionary<string, string> { { Name, null } };
            }
            else
            {
                // In the map sets the hashtable is converted to a string dictionary, and a null
                // result marks a failed conversion.
                eliminateDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                // The terminating error ends the command, so the proxy never receives a null
                // dictionary.
                if (eliminateDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(
                        SdkErrorRecord.CreateErrorRecord(
                            new ParameterBindingException(
                                "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                            ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }

            // EdgeServerName is null unless a ByName set bound it, and all GUIDs and names go out
            // in this one call.
            return Proxy.RemoveConfigEdgeServerMetadata(edgeServerUidList.ToArray(),
                EdgeServerName, eliminateDictionary, LoggingId);
        }
        #endregion
    }
}
