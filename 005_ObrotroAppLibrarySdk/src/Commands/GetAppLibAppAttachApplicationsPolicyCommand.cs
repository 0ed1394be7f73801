/*
 * Fetches the app attach policy for a list of application identifiers, writes it to the pipeline
 * and returns the proxy call's result.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibAppAttachApplicationsPolicy", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(AppAttachPolicy))]
    public class GetAppLibAppAttachApplicationsPolicyCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Optional. When omitted the list is null and is handed to the proxy as is.
        /// </summary>
        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true)]
        public string[] AppIdentifierList { get; set; }
        #endregion

        #region Protected

        protected override ReturnRecord Process()
        {
            AppAttachPolicy appAttachApplicationPolicy;

            var result = this.Proxy.GetAppAttachApplicationsPolicy(
                out appAttachApplicationPolicy,
                this.AppIdentifierList);

            // Written without checking result.IsSuccess, so the object goes out whatever the
            // call's outcome.
            this.WriteObject(appAttachApplicationPolicy);
            return result;
        }

        #endregion
    }
}
