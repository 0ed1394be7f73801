/*
 * Fetches the optimal gateway for one site and resource path through the service proxy and writes
 * it to the pipeline. A failed service record is returned unchanged, and nothing is written in
 * that case.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "SfOptimalGateway")]
    [OutputType(typeof(OptimalGateway))]
    public class GetSfOptimalGatewayCommand : WcfCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public long SiteId { get; set; }

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty()]
        public String ResourcesVirtualPath { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            OptimalGateway gateway;
            var result = this.Proxy.GetOptimalGateway(out gateway, SiteId, ResourcesVirtualPath);
            if (!result.IsSuccess)
            {
                return result;
            }

            // A successful call can still leave gateway null; then nothing is written, yet Success
            // is still returned.
            if (gateway != null)
                WriteObject(gateway);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }
    }
}
