/*
 * Get-ConfigEnabledFeature asks the service for the enabled features and, on success, writes them
 * one by one rather than as one collection. Three features therefore reach the pipeline as three
 * separate strings, and the record is returned either way.
 */
namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigEnabledFeature")]
    [OutputType(typeof(string))]
    public class GetConfigEnabledFeatureCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.GetEnabledFeature(out var enabledFeatures);

            if (returnRecord.IsSuccess)
            {
                foreach (var enabledFeature in enabledFeatures)
                {
                    WriteObject(enabledFeature);
                }
            }

            return returnRecord;
        }
    }
}
