/*
 * Lists libraries through the property-filtering get pipeline, filtering on Uid, Name and
 * Description. CommonGet prefers the proxy's GetLibrary. If that call throws
 * MessageSecurityException, it falls back to the base class's generic CommonGet with identical
 * arguments, so both paths get the same paging and property selection.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    using System.Collections.Generic;
    using System.ServiceModel.Security;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibLibrary", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(Library))]
    public class GetAppLibLibraryCommand : PropertyFilteringGetCmdletBase
    {
        #region Parameters

        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public int Uid { get; set; }

        /// <summary>
        /// Name, not Uid, holds position 1 and also binds the piped value directly, so a piped
        /// string is taken as a library name.
        /// </summary>
        [Parameter(Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public string Name { get; set; }

        [Parameter]
        [FilterParameter]
        public string Description { get; set; }
        #endregion

        #region Protected

        /// <summary>
        /// Operation name reported to the base class.
        /// </summary>
        protected override string RemoteOperationName()
        {
            return "GetLibrary";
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
                return this.Proxy.GetLibrary(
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
            catch (MessageSecurityException)
            {
                // Only MessageSecurityException leads here; any other exception from GetLibrary
                // propagates unchanged.
                return base.CommonGet(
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
        #endregion
    }
}
