/*
 * Adds a package to an isolation group through the proxy. When the call succeeds, it writes the
 * resulting isolation group package to the pipeline. The three identifiers are mandatory and can
 * bind by property name from piped objects.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Add, "AppLibIsolationGroupPackage")]
    public class AddAppLibIsolationGroupPackageCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true, Position = 1)]
        public int IsolationGroupUid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public int AppVPackageUid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public int OrderNumber { get; set; }

        /// <summary>
        /// Optional. When omitted it stays false, and false is sent to the service.
        /// </summary>
        [Parameter]
        public bool ExplicitInclusion { get; set; }

        #endregion

        #region Protected

        protected override ReturnRecord Process()
        {
            IsolationGroupPackage isolationGroupPackage;

            var result = this.Proxy.AddIsolationGroupPackage(
                out isolationGroupPackage,
                this.IsolationGroupUid,
                this.AppVPackageUid,
                this.OrderNumber,
                this.ExplicitInclusion,
                LoggingId);

            // On failure nothing is written, and the returned record alone carries the outcome
            // back to the base class.
            if (result.IsSuccess)
            {
                this.WriteObject(isolationGroupPackage);
            }

            return result;
        }

        #endregion
    }
}
