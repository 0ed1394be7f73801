/*
 * Get-ConfigLicensingModel fetches the licensing models for one product code. On success it writes
 * each model to the pipeline separately, then returns the record whatever its outcome.
 */
namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigLicensingModel")]
    [OutputType(typeof(string))]
    public class GetConfigLicensingModelCommand : WcfCmdletBase
    {
        /// <summary>
        /// Binding rejects an empty code or one longer than 64 characters, so Process never runs
        /// with such a value.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 64)]
        public string ProductCode { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.GetLicensingModel(out var licensingModel, ProductCode);

            if (returnRecord.IsSuccess)
            {
                foreach (var model in licensingModel)
                {
                    WriteObject(model);
                }
            }

            return returnRecord;
        }
    }
}
