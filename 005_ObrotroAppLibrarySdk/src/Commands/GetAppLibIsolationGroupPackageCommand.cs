/*
 * Lists isolation group packages entirely through the base property-filtering get pipeline,
 * overriding only the remote operation name. The four FilterParameter properties supply the filter
 * values.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibIsolationGroupPackage", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(IsolationGroupPackage))]
    public class GetAppLibIsolationGroupPackageCommand : PropertyFilteringGetCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Holds position 1 and binds the piped value itself, so an isolation group uid can be
        /// piped straight in.
        /// </summary>
        [Parameter(Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public int IsolationGroupUid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public int AppVPackageUid { get; set; }

        [Parameter]
        [FilterParameter]
        public bool ExplicitInclusion { get; set; }

        [Parameter]
        [FilterParameter]
        public int OrderNumber { get; set; }

        #endregion

        #region Protected

        /// <summary>
        /// With no CommonGet override, the base class's query runs under this name.
        /// </summary>
        protected override string RemoteOperationName()
        {
            return "GetIsolationGroupPackage";
        }
        #endregion


    }
}
