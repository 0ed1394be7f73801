/*
 * Exports one provisioning scheme, chosen by name or by UID, as a JSON string built by the
 * service, and writes that string as a single pipeline object.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsData.Export, "ProvScheme")]
    [OutputType(typeof(string))]
    public class ExportProvSchemeCommand : WcfCmdletBase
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
            string provSchemeInJson;
            // Only one of name or UID is bound per parameter set. The unbound one keeps its
            // default of null or an empty Guid.
            ReturnRecord ret = Proxy.ExportProvScheme(out provSchemeInJson, ProvisioningSchemeName, ProvisioningSchemeUid);
            // The JSON is written only on success.
            if (ret.IsSuccess) WriteObject(provSchemeInJson);
            return ret;
        }
    }
}
