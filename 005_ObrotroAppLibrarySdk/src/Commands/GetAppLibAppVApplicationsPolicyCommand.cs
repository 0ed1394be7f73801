/*
 * Fetches the App-V application policy for a list of application identifiers, writes it to the
 * pipeline and returns the proxy call's result.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibAppVApplicationsPolicy", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(AppVAsdPolicy))]
    public class GetAppLibAppVApplicationsPolicyCommand : LoggingCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Optional. When omitted the list is null and is passed to the proxy unchanged.
        /// </summary>
        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true)]
        public string[] AppIdentifierList { get; set; }
        #endregion

        #region Protected

        protected override ReturnRecord Process()
        {
            AppVAsdPolicy appVApplicationPolicy;

            var result = this.Proxy.GetAppVApplicationsPolicy(
                out appVApplicationPolicy,
                this.AppIdentifierList);

            // Written without checking result.IsSuccess, so the object goes out whatever the
            // call's outcome.
            this.WriteObject(appVApplicationPolicy);
            return result;
        }

        #endregion
    }
}
