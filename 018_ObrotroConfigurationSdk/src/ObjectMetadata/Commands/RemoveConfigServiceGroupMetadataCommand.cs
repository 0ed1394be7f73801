/*
 * Remove-ConfigServiceGroupMetadata is a PowerShell cmdlet that deletes metadata from service
 * groups with a single Proxy call. The groups come from ServiceGroupUid or from ServiceGroup
 * objects returned by Get-ConfigServiceGroup. The names to delete come from Name or from a Map
 * hashtable. Process collects the group GUIDs and builds a dictionary keyed by those names. It
 * then returns the proxy's ReturnRecord as the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Deletes metadata associated with an existing service group.
    /// </summary>
    /// <para type="link">Get-ConfigServiceGroupMetadata</para>
    /// <para type="link">Set-ConfigServiceGroupMetadata</para>
    [Cmdlet(VerbsCommon.Remove, "ConfigServiceGroupMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigServiceGroupMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Service group identifier.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

        /// <summary>
        /// Service group returned by a call to Get-ConfigServiceGroup.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1,
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1,
            ValueFromPipeline = true)]
        public ServiceGroup[] InputObject { get; set; }

        /// <summary>
        /// Name of the metadata to be deleted.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        [Alias("Property")]
        public string Name { get; set; }

        /// <summary>
        /// Hashtable to hold one or more pairs of a metadata property name and its associated value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #region Command Logic

        /// <summary>
        /// Produces no pipeline output and returns the proxy's ReturnRecord to LoggingCmdletBase.
        /// </summary>
        protected override ReturnRecord Process()
        {
            List<Guid> serviceGroupUidList = new List<Guid>();
            // InputObject is bound only in the ByInputObject sets, so otherwise the single
            // ServiceGroupUid from a ById set is used.
            if (InputObject != null)
            {
                // Takes each group's ServiceGroupUid in array order, keeping duplicates.
                serviceGroupUidList.AddRange(InputObject.Select(x => x.ServiceGroupUid));
            }
            else
            {
                serviceGroupUidList.Add(ServiceGroupUid);
            }

            Dictionary<string, string> eliminateDictionary;
            // Map is null in the ById and ByInputObject sets, where Name is mandatory.
            if (Map == null)
            {
                // The name to delete becomes the key with a null value, so Name "Color" gives {
                // Color: null }.
                eliminateDictionary = new Dictionary<string, string> { { Name, null } };
            }
            else
            {
                // The Map hashtable is converted to a string dictionary, and null signals failure.
                eliminateDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                // The terminating error stops the command, so the proxy call below is skipped.
                if (eliminateDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException(
                            "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }
            // The second argument is always null here because no set identifies groups by name,
            // and every GUID and name goes in one call.
            return Proxy.RemoveConfigServiceGroupMetadata(serviceGroupUidList.ToArray(), null, eliminateDictionary, LoggingId);
        }

        #endregion
    }
}
