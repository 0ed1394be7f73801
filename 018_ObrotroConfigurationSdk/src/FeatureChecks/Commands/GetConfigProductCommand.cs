/*
 * Get-ConfigProduct fetches all products and, on success, writes each one as a new PSObject whose
 * note properties are the product's key-value items. A product with items Name and Code comes out
 * as an object with properties Name and Code.
 */
namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigProduct")]
    [OutputType(typeof(PSObject))]
    public class GetConfigProductCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = Proxy.GetProduct(out var products);

            if (returnRecord.IsSuccess)
            {
                foreach (var product in products)
                {
                    PSObject p = new PSObject();
                    foreach (var item in product)
                    {
                        p.Members.Add(new PSNoteProperty(item.Key, item.Value));
                    }

                    WriteObject(p);
                }
            }

            return returnRecord;
        }
    }
}
