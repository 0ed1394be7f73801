/*
 * Imports a data definition by reading the named file as text and passing it with the logging id
 * to the proxy's ImportDataDefinition. The service's record is returned, and a message is written
 * when that record reports failure.
 */
using System.IO;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.Commands
{
    [Cmdlet(VerbsData.Import, "AnalyticsDataDefinition")]
    public class ImportAnalyticsDataDefinitionCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true)]
        public string DataDefinition { get; set; }

        protected override ReturnRecord Process()
        {
            if (DataDefinition != null)
            {
                var dataDefinitionJson = File.ReadAllText(DataDefinition);
                var result = this.Proxy.ImportDataDefinition(LoggingId, dataDefinitionJson);
                if (!result.IsSuccess)
                {
                    WriteObject("Signature validation failed, or the file cannot be parsed.");
                }
                return result;
            }
            // Reached when DataDefinition is null; reports failure without calling the service.
            return ReturnRecord.CreateRecord(ReturnCode.Failed);
        }
    }
}
