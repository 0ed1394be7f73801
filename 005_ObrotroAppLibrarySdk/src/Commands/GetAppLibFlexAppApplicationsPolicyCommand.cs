/*
 * Fetches the FlexApp policy for the given application identifiers, writes it to the pipeline and
 * returns the proxy's result.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibFlexAppApplicationsPolicy", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(MsixPolicy))]
    public class GetAppLibFlexAppApplicationsPolicyCommand : LoggingCmdletBase
    {
        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true)]
        public string[] AppIdentifierList { get; set; }

        protected override ReturnRecord Process()
        {
            FlexAppPolicy appFlexAppPolicy;

            var result = Proxy.GetFlexAppApplicationsPolicy(
                out appFlexAppPolicy,
                AppIdentifierList);

            // Written without checking result.IsSuccess, so the policy object goes out whatever
            // the call's outcome.
            WriteObject(appFlexAppPolicy);
            return result;
        }
    }
}
