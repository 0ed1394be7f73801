/*
 * Set-ConfigEdgeServerMetadata is a PowerShell cmdlet that assigns name/value metadata to edge
 * servers through a single Proxy call. The servers are given by EdgeServerUid, by EdgeServerName
 * or by EdgeServer objects from Get-ConfigEdgeServer. The pairs are given by Name and Value or by
 * a Map hashtable, which together make six parameter sets. Process gathers the target GUIDs and
 * builds the pair dictionary. It then calls SetConfigEdgeServerMetadata once and returns that
 * call's ReturnRecord, writing nothing to the pipeline itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Associates metadata with an existing edge server.
    /// </summary>
    /// <para type="link">Get-ConfigEdgeServerMetadata</para>
    /// <para type="link">Remove-ConfigEdgeServerMetadata</para>
    [Cmdlet(VerbsCommon.Set, "ConfigEdgeServerMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetConfigEdgeServerMetadataCommand : LoggingCmdletBase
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
        /// Metadata property name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Metadata property value for specified property name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 1000)]
        [AllowEmptyString]
        public string Value { get; set; }

        /// <summary>
        /// Hashtable to hold one or more pairs of a metadata property name and its associated value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #region Command Logic

        /// <summary>
        /// Returns the proxy's ReturnRecord to LoggingCmdletBase as the command's result.
        /// </summary>
        protected override ReturnRecord Process()
        {
            List<Guid> edgeServerUidList = new List<Guid>();
            // InputObject is bound only in the ByInputObject sets, and every other set takes the
            // else branch.
            if (InputObject != null)
            {
                // Each EdgeServer's Uid is added in array order, and duplicates are kept.
                edgeServerUidList.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // In the ByName and ByNameMap sets EdgeServerUid is unbound, so this adds
                // Guid.Empty, the default value of Guid, while EdgeServerName travels with the
                // call below.
                edgeServerUidList.Add(EdgeServerUid);
            }

            Dictionary<string, string> assignDictionary;
            // Map is null in the three non-map sets, where Name and Value are both mandatory.
            if (Map == null)
            {
                // A single-pair dictionary is built: Name "Color" with Value "Red" gives { Color:
                // Red }.
                assignDictionary = new Dictionary<string, string> { { Name, Value } };
            }
            else
            {
                // In the map sets the hashtable is converted to a string dictionary, and null
                // means the conversion could not be done.
                assignDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                // The terminating error stops the command, so the proxy is never called with a
                // null dictionary.
                if (assignDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(
                        SdkErrorRecord.CreateErrorRecord(
                            new ParameterBindingException(
                                "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                            ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }
            Dictionary<string, string> metadataMap;
            // The fourth argument is true, while Add-ConfigServiceGroupMetadata passes false in
            // the same position. EdgeServerName is null unless a ByName set bound it.
            var retVal = Proxy.SetConfigEdgeServerMetadata(out metadataMap, edgeServerUidList.ToArray(),
                EdgeServerName, assignDictionary, true, LoggingId);
            // The record is returned unchanged whether or not the call succeeded.
            return retVal;
        }
        #endregion
    }
}
