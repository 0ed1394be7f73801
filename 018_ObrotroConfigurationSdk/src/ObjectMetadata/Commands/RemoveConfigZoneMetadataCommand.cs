/*
 * Remove-ConfigZoneMetadata is a PowerShell cmdlet that deletes named metadata from zones in a
 * single Proxy call. The zones are identified by ZoneUid, by ZoneName or by Zone objects. The
 * names to delete come from Name or from a Map hashtable, which together make six parameter sets.
 * Process gathers the zone GUIDs and builds a dictionary keyed by the names to delete. It passes
 * both, with ZoneName, to the proxy and returns its ReturnRecord.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Deletes metadata associated with an existing zone.
    /// </summary>
    /// <para type="link">Get-ConfigZoneMetadata</para>
    /// <para type="link">Set-ConfigZoneMetadata</para>
    [Cmdlet(VerbsCommon.Remove, "ConfigZoneMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigZoneMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Zone identifier.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ZoneUid { get; set; }

        /// <summary>
        /// Name of the zone.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string ZoneName { get; set; }

        /// <summary>
        /// Zone objects whose metadata is being deleted.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1,
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1,
            ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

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
        /// Returns the proxy's ReturnRecord to LoggingCmdletBase without writing pipeline output.
        /// </summary>
        protected override ReturnRecord Process()
        {
            List<Guid> zoneUidList = new List<Guid>();
            // InputObject is non-null only in the ByInputObject sets, and the ById and ByName sets
            // fall through to the else branch.
            if (InputObject != null)
            {
                // Each Zone's Uid is added in array order, and duplicates are kept.
                zoneUidList.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                // In the ByName and ByNameMap sets ZoneUid is unbound, so Guid.Empty, the default
                // value of Guid, is added, while ZoneName is passed alongside at the call below.
                zoneUidList.Add(ZoneUid);
            }

            Dictionary<string, string> eliminateDictionary;
            // Map is null in the three non-map sets, where Name is mandatory.
            if (Map == null)
            {
                // The name to delete is the key and the value is null, so Name "Color" gives {
                // Color: null }.
                eliminateDictionary = new Dictionary<string, string> { { Name, null } };
            }
            else
            {
                // In the map sets the hashtable is converted to a string dictionary, and a null
                // result means the conversion failed.
                eliminateDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                // ThrowTerminatingError ends the command here, so the proxy never sees a null
                // dictionary.
                if (eliminateDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException(
                            "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }

            // ZoneName is null unless a ByName set bound it, and all GUIDs and names are sent
            // together.
            return Proxy.RemoveConfigZoneMetadata(zoneUidList.ToArray(), ZoneName, eliminateDictionary, LoggingId);
        }

        #endregion
    }
}
