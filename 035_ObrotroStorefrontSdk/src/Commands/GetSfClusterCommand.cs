/*
 * Asks the server, through the proxy, for every cluster and writes each one to the pipeline as its
 * own object. If the query fails, the proxy's failure record is returned unchanged.
 */
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk;

using System.ServiceModel;

namespace Obrotro.Storefront.Sdk.Commands
{
    /// <summary>
    /// Cmdlet implements the cluster query.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SfCluster")]
    [OutputType(typeof(Cluster))]
    public class GetSfClusterCommand : WcfCmdletBase
    {
        #region protected override methods

        /// <summary>
        /// Access server with cmdlet defined request.
        /// </summary>
        protected override ReturnRecord Process()
        {
            Cluster[] clusters;
            ReturnRecord results = Proxy.GetClusters(out clusters);
            if (!results.IsSuccess)
            {
                return results;
            }

            // A successful call can still leave the array null. In that case nothing is written
            // and the cmdlet still reports success.
            if (clusters != null)
            {
                foreach (Cluster cluster in clusters)
                {
                    WriteObject(cluster);
                }
            }
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }

        #endregion
    }
}
