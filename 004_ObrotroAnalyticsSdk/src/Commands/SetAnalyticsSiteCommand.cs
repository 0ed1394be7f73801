/*
 * Updates the site through the proxy. A supplied NewSite is sent whole, and Enabled is then
 * ignored. Otherwise the current site is fetched, only its Enabled flag is replaced, and the site
 * is sent back; with neither parameter the cmdlet fails.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "AnalyticsSite")]
    public class SetAnalyticsSiteCommand : LoggingCmdletBase
    {
        [Parameter]
        public bool? Enabled { get; set; }

        [Parameter]
        public Site NewSite { get; set; }

        protected override ReturnRecord Process()
        {
            if (NewSite != null)
            {
                return Proxy.SetSite(LoggingId, NewSite);
            }
            else
            {
                if (Enabled == null)
                {
                    return ReturnRecord.CreateRecord(ReturnCode.Failed);
                }
                // Fetched without the data definition version; a failed fetch record is returned
                // unchanged.
                var returnRecord = Proxy.GetSite(out Site site, false);
                if (!returnRecord.IsSuccess)
                {
                    return returnRecord;
                }
                site.Enabled = Enabled;
                returnRecord = Proxy.SetSite(LoggingId, site);
                return returnRecord;
            }
        }
    }
}
