/*
 * Get-ConfigProductEdition fetches the editions for one product code. On success it writes each
 * edition separately before returning the record.
 */
namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigProductEdition")]
    [OutputType(typeof(string))]
    public class GetConfigProductEditionCommand : WcfCmdletBase
    {
        /// <summary>
        /// Position 1 lets the code be given without its parameter name, and binding rejects empty
        /// or over-64-character values.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true)]
        [ValidateLength(1, 64)]
        public string ProductCode { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.GetProductEdition(out var productEdition, ProductCode);

            if (returnRecord.IsSuccess)
            {
                foreach (var edition in productEdition)
                {
                    WriteObject(edition);
                }
            }

            return returnRecord;
        }
    }
}
