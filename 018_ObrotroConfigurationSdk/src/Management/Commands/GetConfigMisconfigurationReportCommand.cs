/*
 * Get-ConfigMisconfigurationReport fetches a report string from the service through an out
 * parameter and writes it as one object only when the record reports success.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigMisconfigurationReport")]
    public class GetConfigMisconfigurationReportCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.GetConfigMisconfigurationReport(out var xmlReportStr);

            if (returnRecord.IsSuccess)
            {
                WriteObject(xmlReportStr);
            }

            return returnRecord;
        }
    }
}
