/*
 * Looks up isolation groups by uid, by name or with neither, optionally including their policy.
 * When the call succeeds, it writes each returned group.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibIsolationGroup", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(IsolationGroup))]
    public class GetAppLibIsolationGroupCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Nullable so that the default Filter set, which binds neither this nor Name, sends null
        /// for both. ByUid and ByName each give their own parameter position 1.
        /// </summary>
        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByUid")]
        public int? IsolationGroupUid { get; set; }

        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByName")]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public bool IncludePolicy { get; set; }

        #endregion

        #region Protected

        protected override ReturnRecord Process()
        {
            IsolationGroup[] isolationGroups;

            var result = this.Proxy.GetIsolationGroup(
                out isolationGroups,
                this.IsolationGroupUid,
                this.Name,
                IncludePolicy,
                LoggingId);

            if (result.IsSuccess)
            {
                // The proxy returns an array, and each element goes out as a separate pipeline
                // object.
                foreach (var isolationGroup in isolationGroups)
                {
                    this.WriteObject(isolationGroup);
                }
            }

            return result;
        }
        #endregion
    }
}
