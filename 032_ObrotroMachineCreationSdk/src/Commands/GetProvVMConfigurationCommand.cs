/*
 * Declares the Get cmdlet for provisioned machine configurations. Before the base conversion, it
 * replaces string VM metadata in each returned configuration with an array of its characters.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvVMConfiguration")]
    [OutputType(typeof(ProvisionedMachineConfiguration))]
    public class GetProvVMConfigurationCommand : CommonGetCmdletBase
    {
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameterAttribute]
        public String ProvisioningSchemeName { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public String VMName { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public String VMId { get; set; }

        /// <summary>
        /// Null when Version is omitted, which keeps an absent version distinct from any number.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Nullable<Int32> Version { get; set; }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            foreach (var value in values)
            {
                var provVMConfig = value as ProvisionedMachineConfiguration;
                if (provVMConfig != null)
                {
                    // The as-cast gives null for non-string metadata, so only non-empty strings
                    // are converted, for example "ab" into the characters a and b. Results of
                    // other types pass through unchanged.
                    var vmMetaData = provVMConfig.VMMetadata as string;
                    if (!string.IsNullOrEmpty(vmMetaData))
                    {
                        provVMConfig.VMMetadata = vmMetaData.ToCharArray();
                    }
                }
            }

            return base.PerformClientSideConversion(values);
        }
    }
}
