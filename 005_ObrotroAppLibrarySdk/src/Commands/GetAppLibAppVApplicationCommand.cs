/*
 * Lists App-V applications through the shared property-filtering get pipeline, where properties
 * marked FilterParameter feed the base class's filtering and the base supplies paging and property
 * selection to CommonGet. CommonGet calls the proxy's GetAppVApplication with four retrieval
 * flags. If that call throws MessageSecurityException, it repeats the query with
 * GetAppLibAppVApplication, which takes only the icon and policy flags.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    
    using System.Collections.Generic;
    using System.ServiceModel.Security;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibAppVApplication", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(AppVApplication))]
    public class GetAppLibAppVApplicationCommand : PropertyFilteringGetCmdletBase
    {
        #region Parameters

        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public int Uid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string Name { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public int AppVPackageUid { get; set; }

        [Parameter]
        [FilterParameter]
        public string Description { get; set; }

        [Parameter]
        public bool RetrieveIcon { get; set; }

        [Parameter]
        public bool RetrievePolicy { get; set; }

        [Parameter]
        public bool RetrieveUsers { get; set; }

        /// <summary>
        /// Defaults to true, so metadata is requested unless the caller passes false. The icon,
        /// policy and users flags default to false.
        /// </summary>
        [Parameter]
        public bool RetrieveMetadata { get; set; } = true;

        #endregion

        #region Protected

        /// <summary>
        /// Operation name reported to the base class. The same string is hard-coded in the package
        /// command's per-package application lookup.
        /// </summary>
        protected override string RemoteOperationName()
        {
            return "GetAppVApplication";
        }

        protected override ReturnRecord CommonGet(
            out int totalAvailableResultCount,
            out object[] records,
            string operationName,
            Dictionary<string, object> arguments,
            Dictionary<string, object> variables,
            string[] propertyList,
            int skip,
            int maximumResultCount,
            bool returnTotalAvailableResultCount)
        {
            try
            {
                return this.Proxy.GetAppVApplication(
                    out totalAvailableResultCount,
                    out records,
                    operationName,
                    arguments,
                    variables,
                    propertyList,
                    skip,
                    maximumResultCount,
                    returnTotalAvailableResultCount,
                    this.RetrieveIcon,
                    this.RetrievePolicy,
                    this.RetrieveUsers,
                    this.RetrieveMetadata);
            }
            catch (MessageSecurityException)
            {
                // Fallback path: RetrieveUsers and RetrieveMetadata are not passed, so they have
                // no effect when this call runs.
                return Proxy.GetAppLibAppVApplication(
                    out totalAvailableResultCount,
                    out records,
                    operationName,
                    arguments,
                    variables,
                    propertyList,
                    skip,
                    maximumResultCount,
                    returnTotalAvailableResultCount,
                    RetrieveIcon,
                    RetrievePolicy);
            }
        }

        #endregion
    }
}
