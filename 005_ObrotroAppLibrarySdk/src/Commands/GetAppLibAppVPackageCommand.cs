/*
 * Lists App-V packages through the property-filtering get pipeline, optionally with icons,
 * application data, application policy and metadata. CommonGet first tries the proxy's
 * GetAppVPackage, which receives all four flags. If that throws MessageSecurityException,
 * LegacyCommonGet runs the base class's generic query and then post-processes each returned
 * package itself. It clears icons that were not asked for and fetches each package's applications
 * with a separate proxy call.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel.Security;
    using System.Management.Automation;

    /// <summary>
    /// Two parameter sets exist: WithoutApplicationDetails, the default, and GetApplicationDetails,
    /// in which RetrieveApplicationPolicy and RetrieveApplicationData are both mandatory. Every
    /// other parameter belongs to both sets.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AppLibAppVPackage", DefaultParameterSetName = "WithoutApplicationDetails")]
    [OutputType(typeof(AppVPackage))]
    public class GetAppLibAppVPackageCommand : PropertyFilteringGetCmdletBase
    {
        #region Parameters

        [Parameter(Position = 1, ParameterSetName = "WithoutApplicationDetails", ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "GetApplicationDetails")]
        [FilterParameter]
        public int Uid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "WithoutApplicationDetails")]
        [Parameter(ParameterSetName = "GetApplicationDetails")]
        [FilterParameter]
        public string Name { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "WithoutApplicationDetails")]
        [Parameter(ParameterSetName = "GetApplicationDetails")]
        [FilterParameter]
        public int LibraryUid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "WithoutApplicationDetails")]
        [Parameter(ParameterSetName = "GetApplicationDetails")]
        [FilterParameter]
        public string Description { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = "WithoutApplicationDetails")]
        [Parameter(ParameterSetName = "GetApplicationDetails")]
        public bool RetrieveIcon { get; set; }

        /// <summary>
        /// Exists only in the GetApplicationDetails set, so supplying it selects that set and makes
        /// RetrieveApplicationData mandatory too.
        /// </summary>
        [Parameter(ParameterSetName = "GetApplicationDetails", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public bool RetrieveApplicationPolicy { get; set; }

        [Parameter(ParameterSetName = "GetApplicationDetails", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public bool RetrieveApplicationData { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true,ParameterSetName = "WithoutApplicationDetails")]
        [Parameter(ParameterSetName = "GetApplicationDetails")]
        public bool RetrieveMetadata { get; set; } = true;

        #endregion

        #region Protected

        protected override string RemoteOperationName()
        {
            return "GetAppVPackage";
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
                return this.Proxy.GetAppVPackage(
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
                    this.RetrieveApplicationData,
                    this.RetrieveApplicationPolicy,
                    this.RetrieveMetadata);
            }
            catch (MessageSecurityException)
            {
                return LegacyCommonGet(
                    out totalAvailableResultCount,
                    out records,
                    operationName,
                    arguments,
                    variables,
                    propertyList,
                    skip,
                    maximumResultCount,
                    returnTotalAvailableResultCount);
            }
        }

        /// <summary>
        /// Works in two steps. The base query fills records and the return record, then packages in
        /// records are adjusted in place. The record returned is the base query's, unaffected by
        /// the per-package lookups below.
        /// </summary>
        private ReturnRecord LegacyCommonGet(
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
            var result =
                base.CommonGet(
                    out totalAvailableResultCount,
                    out records,
                    operationName,
                    arguments,
                    variables,
                    propertyList,
                    skip,
                    maximumResultCount,
                    returnTotalAvailableResultCount);

            // Records that are not AppVPackage instances cast to null and are skipped by both
            // checks.
            foreach (var record in records)
            {
                var package = record as AppVPackage;

                // The base query takes no icon flag, so icon data is cleared here whenever
                // RetrieveIcon is false.
                if (!this.RetrieveIcon && package != null)
                {
                    package.IconData = null;
                }
                // Costs one extra proxy call per package: with RetrieveApplicationData set, three
                // packages mean three application queries after the base query.
                if (this.RetrieveApplicationData && package != null)
                {
                    int dummyCount;
                    object[] appVApplications;

                    // Filters on this package's Uid, with empty variables, no property list, skip
                    // 0, the same maximumResultCount and no total count; dummyCount is discarded.
                    // A null array from the proxy leaves AppVApplications null through ?.;
                    // otherwise each record is cast to AppVApplication.
                    Proxy.GetAppLibAppVApplication(
                        out dummyCount,
                        out appVApplications,
                        "GetAppVApplication",
                        new Dictionary<string, object>() { { "AppVPackageUid", package.Uid } },
                        new Dictionary<string, object>(),
                        null,
                        0,
                        maximumResultCount,
                        false,
                        RetrieveIcon,
                        RetrieveApplicationPolicy);

                    package.AppVApplications = appVApplications?.Cast<AppVApplication>().ToArray();
                }
            }

            return result;
        }
        #endregion
    }
}
