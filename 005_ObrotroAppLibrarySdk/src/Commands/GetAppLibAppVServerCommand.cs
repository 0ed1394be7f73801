/*
 * Lists App-V servers through the property-filtering get pipeline, filtering on Uid,
 * ManagementServer and PublishingServer. CommonGet forwards the base class's query arguments
 * unchanged to the proxy's GetAppVServer and adds the policy and package-id flags. Unlike several
 * sibling commands, it has no MessageSecurityException fallback.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibAppVServer")]
    [OutputType(typeof(AppVServer))]
    public class GetAppLibAppVServerCommand : PropertyFilteringGetCmdletBase
    {
        #region Parameters
        /// <summary>
        /// Every parameter accepts both the piped object and matching property names, and none is
        /// mandatory.
        /// </summary>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public int Uid { get; set; }

        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string ManagementServer { get; set; }

        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string PublishingServer { get; set; }

        /// <summary>
        /// Not a filter; it is only passed through to the proxy. Defaults to false, so policy is
        /// not requested unless set.
        /// </summary>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public bool RetrievePolicy { get; set; }

        /// <summary>
        /// Passed through like RetrievePolicy, also false by default.
        /// </summary>
        [Parameter(ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public bool RetrievePackageIds { get; set; }

        #endregion

        #region Protected

        /// <summary>
        /// Operation name reported to the base class for this query.
        /// </summary>
        protected override string RemoteOperationName()
        {
            return "GetAppVServer";
        }

        protected override ReturnRecord CommonGet(
            out int totalAvailableResultCount,
            out object[] records,
            string operationName,
            System.Collections.Generic.Dictionary<string, object> arguments,
            System.Collections.Generic.Dictionary<string, object> variables,
            string[] propertyList,
            int skip,
            int maximumResultCount,
            bool returnTotalAvailableResultCount)
        {
            return this.Proxy.GetAppVServer(
                out totalAvailableResultCount,
                out records,
                operationName,
                arguments,
                variables,
                propertyList,
                skip,
                maximumResultCount,
                returnTotalAvailableResultCount,
                this.RetrievePolicy,
                this.RetrievePackageIds);
        }
        #endregion

    }
}
