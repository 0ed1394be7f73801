/*
 * Export-ConfigFeatureTable makes one service call that fills the feature table through an out
 * parameter. It writes that content as a single object only on success and returns the record
 * either way.
 */
namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsData.Export, "ConfigFeatureTable")]
    [OutputType(typeof(string))]
    public class ExportConfigFeatureTableCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.Export(out var featureTableContent);

            if (returnRecord.IsSuccess)
            {
                WriteObject(featureTableContent);
            }

            return returnRecord;
        }
    }
}
