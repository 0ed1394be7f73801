/*
 * Declares the ProvVMConfigurationResultantSet Get cmdlet. It adds four optional parameters tagged
 * with FilterParameterAttribute and leaves retrieval, filtering and output to CommonGetCmdletBase.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvVMConfigurationResultantSet")]
    [OutputType(typeof(ProvisionedMachineConfigurationResultantSet))]
    public class GetProvVMConfigurationResultantSetCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// ProvisioningSchemeUid is a Guid, so it holds Guid.Empty when not supplied.
        /// </summary>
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
    }
}
