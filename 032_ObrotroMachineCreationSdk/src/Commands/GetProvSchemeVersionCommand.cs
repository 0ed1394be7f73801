/*
 * Declares the Get cmdlet for provisioning scheme versions. Before the base conversion, it
 * converts string VM metadata in each result into a character array.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvSchemeVersion")]
    [OutputType(typeof(ProvisioningSchemeVersion))]
    public class GetProvSchemeVersionCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// The ByUid and ByName sets make exactly one of uid or name mandatory at position 0.
        /// Version is optional and null when omitted.
        /// </summary>
        [Parameter(ParameterSetName = "ByUid", Mandatory = true, Position = 0)]
        [FilterParameterAttribute]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(ParameterSetName = "ByName", Mandatory = true, Position = 0)]
        [FilterParameterAttribute]
        public String ProvisioningSchemeName { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Nullable<Int32> Version { get; set; }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            foreach (var value in values)
            {
                var provSchemeVersion = value as ProvisioningSchemeVersion;
                if (provSchemeVersion != null)
                {
                    // Empty or non-string metadata and results of other types are left as they
                    // are.
                    var vmMetaData = provSchemeVersion.VMMetadata as string;
                    if (!string.IsNullOrEmpty(vmMetaData))
                    {
                        provSchemeVersion.VMMetadata = vmMetaData.ToCharArray();
                    }
                }
            }

            return base.PerformClientSideConversion(values);
        }
    }
}
