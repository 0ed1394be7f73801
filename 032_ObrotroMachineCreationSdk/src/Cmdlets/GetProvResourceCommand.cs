/*
 * Fetches the provisioned resource of one provisioning scheme and writes it to the pipeline when
 * the service call succeeds. The scheme is picked by name or by UID through two exclusive
 * parameter sets.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ProvResource")]
    [OutputType(typeof(void))]
    public class GetProvResourceCommand : WcfCmdletBase
    {
        [Parameter(
            ParameterSetName = "byName",
            Mandatory = true,
            ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        [Parameter(
            ParameterSetName = "byUid",
            Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        protected override ReturnRecord Process()
        {
            // This starting success record is replaced by the proxy result, so the returned record
            // always comes from the service.
            ReturnRecord ret = ReturnRecord.CreateRecord(ReturnCode.Success);
            ProvisionedResource resource;
            ret = Proxy.GetProvisionedResource(out resource, this.ProvisioningSchemeName, this.ProvisioningSchemeUid);

            if (ret.IsSuccess)
                WriteObject(resource,true);
            return ret;
        }
    }
}
