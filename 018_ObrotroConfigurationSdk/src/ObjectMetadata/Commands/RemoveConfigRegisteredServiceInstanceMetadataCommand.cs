/*
 * Remove-ConfigRegisteredServiceInstanceMetadata is a PowerShell cmdlet that deletes metadata from
 * registered service instances through one Proxy call. The instances are given by
 * ServiceInstanceUid or by ServiceInstance objects from Get-ConfigRegisteredServiceInstance. The
 * names to delete are given by Name or by a Map hashtable. Process gathers the GUIDs and builds a
 * dictionary keyed by the names to delete. It then returns the proxy's ReturnRecord as the
 * command's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Deletes metadata associated with an existing service instance.
    /// </summary>
    /// <para type="link">Get-ConfigRegisteredServiceInstanceMetadata</para>
    /// <para type="link">Set-ConfigRegisteredServiceInstanceMetadata</para>
    [Cmdlet(VerbsCommon.Remove, "ConfigRegisteredServiceInstanceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigRegisteredServiceInstanceMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Service instance identifier.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceInstanceUid { get; set; }

        /// <summary>
        /// Service instance returned by a call to Get-ConfigRegisteredServiceInstance.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1,
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1,
            ValueFromPipeline = true)]
        public ServiceInstance[] InputObject { get; set; }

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
        /// Returns the proxy's ReturnRecord to LoggingCmdletBase and writes no pipeline output of
        /// its own.
        /// </summary>
        protected override ReturnRecord Process()
        {
            List<Guid> serviceInstanceUidList = new List<Guid>();
            // Only the ByInputObject sets bind InputObject, so null here means a ById set is in
            // use.
            if (InputObject != null)
            {
                // Each ServiceInstance contributes its ServiceInstanceUid in array order, and
                // duplicates are not removed.
                serviceInstanceUidList.AddRange(InputObject.Select(x => x.ServiceInstanceUid));
            }
            else
            {
                serviceInstanceUidList.Add(ServiceInstanceUid);
            }

            Dictionary<string, string> eliminateDictionary;
            // Map stays null in the ById and ByInputObject sets, where Name is mandatory.
            if (Map == null)
            {
                // A single entry is built with the name as key and a null value, so Name "Color"
                // gives { Color: null }.
                eliminateDictionary = new Dictionary<string, string> { { Name, null } };
            }
            else
            {
                // A null result from the converter means the hashtable could not be turned into a
                // string dictionary.
                eliminateDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                // ThrowTerminatingError halts the command before the proxy call, so a null
                // dictionary is never sent.
                if (eliminateDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException(
                            "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }
            // The second argument is the literal null, because this cmdlet has no name-based
            // parameter set. All collected GUIDs and names are sent in one request.
            return Proxy.RemoveConfigServiceInstanceMetadata(serviceInstanceUidList.ToArray(), null, eliminateDictionary, LoggingId);
        }

        #endregion
    }
}
