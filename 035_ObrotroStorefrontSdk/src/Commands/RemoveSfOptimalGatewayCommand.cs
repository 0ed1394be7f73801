/*
 * Removes the optimal gateway for one site and resource path by forwarding both values and the
 * logging id to the service proxy. The service's return record becomes the result, and Process
 * writes nothing to the pipeline itself.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "SfOptimalGateway")]
    public class RemoveSfOptimalGatewayCommand : LoggingCmdletBase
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
            return this.Proxy.RemoveOptimalGateway(SiteId, ResourcesVirtualPath, LoggingId);
        }
    }
}
