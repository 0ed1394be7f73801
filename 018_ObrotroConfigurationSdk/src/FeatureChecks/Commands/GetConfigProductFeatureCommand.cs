/*
 * Get-ConfigProductFeature fetches the features of one product code. On success it writes each
 * feature as its own pipeline object, then returns the record.
 */
namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigProductFeature")]
    [OutputType(typeof(string))]
    public class GetConfigProductFeatureCommand : WcfCmdletBase
    {
        /// <summary>
        /// Position 1 allows the code without its name, and values outside 1 to 64 characters fail
        /// at binding.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true)]
        [ValidateLength(1, 64)]
        public string ProductCode { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.GetProductFeature(out var productFeature, ProductCode);

            if (returnRecord.IsSuccess)
            {
                foreach (var feature in productFeature)
                {
                    WriteObject(feature);
                }
            }

            return returnRecord;
        }
    }
}
