/*
 * Asks the service to remove one named server from an existing cluster identified by ClusterId.
 * Only ClusterId and ServerName are required; StorefrontUrl, FarmName and XmlServices go through
 * as null when omitted. On success only the task id goes to WriteResult, unlike cluster creation,
 * which also passes a cluster id.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "SfServerFromCluster")]
    [OutputType(typeof(Cluster), typeof(Guid))]
    public class RemoveSfServerFromClusterCommand : RunAsynchronouslyCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true)]
        public Guid ClusterId { get; set; }

        [Parameter(Mandatory = false)]
        public Uri StorefrontUrl { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public String ServerName { get; set; }

        [Parameter(Mandatory = false)]
        public String FarmName { get; set; }

        [Parameter(Mandatory = false)]
        public Uri[] XmlServices { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            Guid taskId;
            var result = this.Proxy.RemoveServer(out taskId, ClusterId, ServerName, StorefrontUrl, FarmName, XmlServices,
                LoggingId);
            return result.IsSuccess
                ? WriteResult(taskId)
                : result;
        }
    }
}
