/*
 * Fetches the storage resources of one provisioning scheme through a single proxy call and writes
 * them out only when the call succeeds. The return record goes back to the caller either way.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvSchemeResourceInStorage")]
    [OutputType(typeof(void))]
    public class GetProvSchemeResourceInStorageCommand : WcfCmdletBase
    {
        /// <summary>
        /// The byName and byUid sets each make one parameter mandatory, so the other parameter
        /// reaches the proxy as null or Guid.Empty.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "byName", Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "byUid")]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord.CreateRecord(ReturnCode.Success);

            ProvSchemeResourceInStorage provSchemeResourceInStorage;
            ReturnRecord result = Proxy.GetProvSchemeResourceInStorage(out provSchemeResourceInStorage, ProvisioningSchemeName, ProvisioningSchemeUid);
            if (result.IsSuccess)
            {
                WriteObject(provSchemeResourceInStorage, true);
            }

            return result;
        }
    }
}
