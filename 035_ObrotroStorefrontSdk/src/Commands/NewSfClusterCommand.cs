/*
 * Starts building a new cluster for one server through the service proxy, passing the farm, XML
 * services and optional Storefront URL along with the logging id. On success both the task id and
 * the new cluster id go to WriteResult; on failure the service record is returned as is.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk.Commands
{
    [Cmdlet(VerbsCommon.New, "SfCluster")]
    [OutputType(typeof(Cluster), typeof(Guid))]
    public class NewSfClusterCommand : RunAsynchronouslyCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Optional, so when it is omitted null is passed on to BuildCluster.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Uri StorefrontUrl { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public String ServerName { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public String FarmName { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        public Uri[] XmlServices { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            Guid taskId, clusterId;
            var result = this.Proxy.BuildCluster(out taskId, out clusterId, ServerName,
                StorefrontUrl, FarmName, XmlServices, LoggingId);
            return result.IsSuccess
                ? WriteResult(taskId, clusterId)
                : result;
        }
    }
}
