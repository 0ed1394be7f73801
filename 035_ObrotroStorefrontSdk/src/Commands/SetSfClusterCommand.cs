/*
 * Changes the farm, XML services and Storefront URL on an existing cluster through the service's
 * SetStorefrontParameters call. Only ClusterId is required, and omitted settings are passed as
 * null. On success the task id goes to WriteResult; otherwise the failed record is returned.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "SfCluster")]
    [OutputType(typeof(Cluster), typeof(Guid))]
    public class SetSfClusterCommand : RunAsynchronouslyCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = false)]
        public Uri StorefrontUrl { get; set; }

        [Parameter(Mandatory = true)]
        public Guid ClusterId { get; set; }

        [Parameter(Mandatory = false)]
        public String FarmName { get; set; }

        [Parameter(Mandatory = false)]
        public Uri[] XmlServices { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            Guid taskId;
            // Argument order differs from BuildCluster and RemoveServer: the farm name and XML
            // services come before the Storefront URL here.
            var result = this.Proxy.SetStorefrontParameters(out taskId, ClusterId, FarmName,
                        XmlServices, StorefrontUrl, LoggingId);
            return result.IsSuccess
                ? WriteResult(taskId)
                : result;
        }
    }
}
