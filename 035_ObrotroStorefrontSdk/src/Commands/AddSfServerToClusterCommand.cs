using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk;

using System.ServiceModel;

namespace Obrotro.Storefront.Sdk.Commands
{
    /// <summary>
    /// Cmdlet adds a server to a cluster.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "SfServerToCluster")]
    [OutputType(typeof(Cluster), typeof(Guid))]
    public class AddSfServerToClusterCommand : RunAsynchronouslyCmdletBase
    {
        #region Properties

        /// <summary>
        /// Get or set the StoreFront URL. 
        /// </summary>
        [Parameter(Mandatory = false)]
        public Uri StorefrontUrl { get; set; }

        /// <summary>
        /// Get or set the cluster id for the new server to join with.
        /// </summary>
        [Parameter(Mandatory = true)]
        public Guid ClusterId { get; set; }

        /// <summary>
        /// Get or set the server name to be added.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string ServerName { get; set; }

        /// <summary>
        /// Get or set the farm name.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string FarmName { get; set; }

        /// <summary>
        /// Get or set the array of XML URLs hosted by the server.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Uri[] XmlServices { get; set; }

        #endregion

        /// <summary>
        /// Access server with cmdlet defined request.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // StorefrontUrl, FarmName and XmlServices are optional and may be passed as null.
            // ServerName has already been checked to be non-empty.
            ReturnRecord output = Proxy.JoinCluster(out Guid groupId, ClusterId, ServerName, StorefrontUrl, FarmName, XmlServices, LoggingId);

            // groupId is only used on success. On failure the proxy's record is returned
            // unchanged, and nothing is written.
            if (output.IsSuccess)
            {
                // The output is the group id of the join, not a Cluster object.
                return WriteResult(groupId);
            }
            else
            {
                return output;
            }
        }
    }
}
