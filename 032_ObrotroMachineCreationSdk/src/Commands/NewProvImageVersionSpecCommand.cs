/*
 * Starts an image replication job that builds a new image version spec from an existing one, with
 * optional CPU, memory, network mapping, service offering, machine profile, custom properties and
 * metadata. CreateJob runs its checks in a fixed order: custom properties, network maps, machine
 * profile, service offering, then a server capability probe. The first failure is returned with an
 * empty job id and no request is sent. Resolved hosting unit names and paths flow from those
 * checks into the scheme parameters, and the service's job id goes back to the job base class.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using PluginUtilities;
using System.Linq;
using System.Globalization;
using Obrotro.MachineCreation.Sdk.Utilities;
using System.Collections.Generic;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.New, "ProvImageVersionSpec")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class NewProvImageVersionSpecCommand : ImageReplicationJobCmdlet
    {
        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [StringToGuidConverter]
        public Guid SourceImageVersionSpecUid { get; set; }

        /// <summary>
        /// Left at 0 when not supplied, since the range check applies only to bound values. That 0
        /// is passed into the scheme as is, and the same holds for VMMemoryMB.
        /// </summary>
        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        [ValidateRange(1, int.MaxValue)]
        public int VMCpuCount { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        [ValidateRange(1, int.MaxValue)]
        public int VMMemoryMB { get; set; }
        
        /// <summary>
        /// Mandatory in the ByUid set. It is resolved by CmdletSupport into a hosting unit name and
        /// an array of network maps before any request is made.
        /// </summary>
        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [ValidateNotNull()]
        public System.Collections.Hashtable NetworkMapping { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        [ValidateNotNull()]
        public string ServiceOffering { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string CustomProperties { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = false)]
        public string MachineProfile { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull()]
        [ValidateNameCharacters("\\/;:#.*?=<>|[]()\"'")]
        public System.Collections.Hashtable Metadata { get; set; }
        /// <summary>
        /// Overridden only to carry the Parameter attribute, so the base job switch is exposed on
        /// this cmdlet. The same holds for PurgeJobOnSuccess.
        /// </summary>
        [Parameter(Mandatory = false)]
        public override SwitchParameter RunAsynchronously
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public override SwitchParameter PurgeJobOnSuccess
        {
            get;
            set;
        }

        protected override ValueTuple<ReturnRecord, Guid> CreateJob()
        {
            // Stays Guid.Empty on every early return, so a failed check never yields a job id.
            var jobMonitorId = Guid.Empty;

            // This step only writes a warning and always returns success, so the check below
            // always passes.
            var record = ValidateCustomProperties();

            if (!record.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                return new ValueTuple<ReturnRecord, Guid>(record, jobMonitorId);
            }

            string networkMapsHuName;
            NetworkMap[] networkMaps;
            record = ValidateNetworkMaps(out networkMapsHuName, out networkMaps);

            if (!record.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                return new ValueTuple<ReturnRecord, Guid>(record, jobMonitorId);
            }

            string machineProfileHuName;
            string machineProfilePath;
            record = ValidateMachineProfile(out machineProfileHuName, out machineProfilePath);

            if (!record.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                return new ValueTuple<ReturnRecord, Guid>(record, jobMonitorId);
            }

            string serviceOfferingHuName;
            string resolvedServiceOffering;
            record = ValidateServiceOffering(out serviceOfferingHuName, out resolvedServiceOffering);

            if (!record.Matches<MachineCreationStatus>(MachineCreationStatus.Success))
            {
                return new ValueTuple<ReturnRecord, Guid>(record, jobMonitorId);
            }

            // Requires the service to report the FastImageUpdate capability. A failed query and a
            // list without it both map to UnsupportedByServer. The || short-circuit keeps Contains
            // from running after a failed query. This probe runs after the local checks, so a bad
            // path is reported before server support is.
            string[] serviceAddedCaps;
            if (!Proxy.GetServiceAddedCapability(out serviceAddedCaps).Matches(ReturnCode.Success) 
                || !serviceAddedCaps.Contains("FastImageUpdate"))
            {
                return new ValueTuple<ReturnRecord, Guid>(ReturnRecord.CreateRecord(MachineCreationStatus.UnsupportedByServer), jobMonitorId);
            }

            // Null hashtable values stay null entries through the ?. operator instead of being
            // turned into text.
            var metadata = (Metadata ?? new System.Collections.Hashtable()).Keys.Cast<object>().ToDictionary(x => x.ToString(), x => Metadata[x]?.ToString());

            var newImageSchemeParameters = new NewImageSchemeParameters
            {
                ImageSchemeUid = Guid.NewGuid(),
                CpuCount = VMCpuCount, 
                MemoryMB = VMMemoryMB, 

                NetworkMapsHostingUnitName = networkMapsHuName,
                NetworkMaps = networkMaps,

                ServiceOfferingHostingUnitName = serviceOfferingHuName,
                ServiceOffering = resolvedServiceOffering,

                MachineProfileHostingUnitName = machineProfileHuName,
                MachineProfile = machineProfilePath,

                CustomProperties = CustomProperties
            };

            var newImageProvVersionSpecParams = new NewProvImageVersionSpecParameters
            {
                SourceImageVersionSpecUid = SourceImageVersionSpecUid,
                Metadata = metadata,
                ImageSchemeParameters=newImageSchemeParameters
            };

            // The record is returned whether or not the call succeeded, and jobMonitorId comes
            // from the out parameter.
            record = Proxy.NewProvImageVersionSpecParameterized(out jobMonitorId, newImageProvVersionSpecParams, LoggingId);

            return new ValueTuple<ReturnRecord, Guid>(record, jobMonitorId);
        }

        /// <summary>
        /// Reports deprecated custom properties as a warning but always returns success, so
        /// deprecated entries never stop the job.
        /// </summary>
        private ReturnRecord ValidateCustomProperties()
        {
            string customPropertyWarning = GetCustomPropertiesWarningIfAny(this.CustomProperties);

            if (!string.IsNullOrEmpty(customPropertyWarning))
            {
                WriteWarning(string.Format(CultureInfo.CurrentCulture, customPropertyWarning));
            }
            return ReturnRecord.CreateRecord(MachineCreationStatus.Success);
        }

        /// <summary>
        /// Delegates entirely to the shared helper. Its record decides whether CreateJob goes on,
        /// and its out values feed the network part of the scheme.
        /// </summary>
        private ReturnRecord ValidateNetworkMaps(out string networkMapsHuName, out NetworkMap[] networkMaps)
        {
            return CmdletSupport.ResolveRequestedNetworkConnections(
                        NetworkMapping,
                        VerboseWriter,
                        this,
                        out networkMapsHuName,
                        out networkMaps);
        }

        /// <summary>
        /// Outputs are cleared first, so an omitted profile yields a null name and path with a
        /// success record. Otherwise the helper resolves the path and receives the two
        /// profile-specific status codes to use on failure.
        /// </summary>
        private ReturnRecord ValidateMachineProfile(out string machineProfileHuName, out string machineProfilePath)
        {
            machineProfileHuName = null;
            machineProfilePath = null;
            if (String.IsNullOrEmpty(MachineProfile))
            {
                return ReturnRecord.CreateRecord(MachineCreationStatus.Success);
            }

            return CmdletSupport.GetPathStatus(this,
                VerboseWriter,
                MachineProfile,
                MachineCreationStatus.MachineProfilePathResolutionFailed,
                MachineCreationStatus.MachineProfilePathMustSpecifyHostingUnitFolder,
                out machineProfileHuName,
                out machineProfilePath);
        }

        /// <summary>
        /// Same pattern as the machine profile check, using the service offering status codes. An
        /// empty or missing offering leaves both outputs null.
        /// </summary>
        private ReturnRecord ValidateServiceOffering(out string serviceOfferingHuName, out string resolvedServiceOffering)
        {
            serviceOfferingHuName = null;
            resolvedServiceOffering = null;
            if (String.IsNullOrEmpty(ServiceOffering))
            {
                return ReturnRecord.CreateRecord(MachineCreationStatus.Success);
            }

            return CmdletSupport.GetPathStatus(this,
                VerboseWriter,
                ServiceOffering,
                MachineCreationStatus.ServiceOfferingPathResolutionFailed,
                MachineCreationStatus.ServiceOfferingPathMustSpecifyHostingUnitFolder,
                out serviceOfferingHuName,
                out resolvedServiceOffering);
        }

        /// <summary>
        /// Builds a warning listing the deprecated property values and the deprecated property
        /// names found in the custom properties. It returns null when nothing matches, when the
        /// input is empty, or when parsing throws, so unparsable input produces no warning at all.
        /// </summary>
        private string GetCustomPropertiesWarningIfAny(string customProperties)
        {
            if (string.IsNullOrEmpty(customProperties))
            {
                return null;
            }

            CustomProperties customPropertiesParsed;
            try
            {
                customPropertiesParsed = new CustomProperties(customProperties, true);
            }
            catch (Exception)
            {
                return null;
            }

            string deprecatedCustomPropertiesWarning = null;
            IList<string> deprecatedPropertyValues = new List<string>();
            IList<string> deprecatedProperties = new List<string>();

            foreach (var deprecatedCustomPropertyValue in DeprecatedProvCustomProperties.DeprecatedCustomPropertyValueList)
            {
                // A value counts only when the property is present and its value is in that key's
                // deprecated list, compared without regard to case.
                if (customPropertiesParsed.HasProperty(deprecatedCustomPropertyValue.Key) && deprecatedCustomPropertyValue.Value.Contains(customPropertiesParsed.GetPropertyValue(deprecatedCustomPropertyValue.Key), StringComparer.OrdinalIgnoreCase))
                {
                    // Each match is rendered as the quoted name, a colon and the quoted value,
                    // using the name as the parsed properties report it.
                    deprecatedPropertyValues.Add("\"" + customPropertiesParsed.GetPropertyName(deprecatedCustomPropertyValue.Key) + "\"" + ":" +
                                                  "\"" + customPropertiesParsed.GetPropertyValue(deprecatedCustomPropertyValue.Key) + "\"");
                }
            }

            foreach (var deprecatedCustomProperty in DeprecatedProvCustomProperties.DeprecatedCustomPropertyList)
            {
                if (customPropertiesParsed.HasProperty(deprecatedCustomProperty))
                {
                    deprecatedProperties.Add("\"" + customPropertiesParsed.GetPropertyName(deprecatedCustomProperty) + "\"");
                }
            }

            // Both texts are built up front but used only when their list is non-empty. With two
            // value matches and one property match, the result is the values text with its two
            // items joined by " and ", then ", ", then the properties text.
            var deprecatedPropertyValuesWarning = "Deprecated custom property values found: " + string.Join(" and ", deprecatedPropertyValues);
            var deprecatedPropertiesWarning = "Deprecated custom properties found: " + string.Join(" and ", deprecatedProperties);

            if (deprecatedPropertyValues.Any())
            {
                deprecatedCustomPropertiesWarning = (deprecatedProperties.Any()) ? deprecatedPropertyValuesWarning + ", " + deprecatedPropertiesWarning : deprecatedPropertyValuesWarning;
            }
            else
            {
                deprecatedCustomPropertiesWarning = (deprecatedProperties.Any()) ? deprecatedPropertiesWarning : null;
            }
            return deprecatedCustomPropertiesWarning;
        }
    }
}
