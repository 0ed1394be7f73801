/*
 * Fetches the site from the service and writes it to the pipeline as an SDK object only when the
 * call succeeds; the service's record is returned either way.
 */
using System.Management.Automation;

namespace Obrotro.ConfigurationLogging.Sdk.Commands
{
    [OutputType(typeof(Shared.Site))]
    [Cmdlet(VerbsCommon.Get, "LogSite")]
    public class GetLogSiteCommand : WcfCmdletBase
    {
        protected override Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            Site site;
            Fma.Sdk.CommonCmdlets.ReturnRecord returnCode = Proxy.GetSite(out site);

            if (returnCode.IsSuccess)
            {
                WriteObject(SiteConverter.ContractToSdkObject(site));
            }

            return returnCode;
        }
    }
}
