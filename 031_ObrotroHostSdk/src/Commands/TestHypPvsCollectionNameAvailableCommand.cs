/*
 * Asks the service whether a collection name is free within one site and writes the answer as a
 * NameAvailability. Output is written only on success, and the proxy's result is returned
 * unchanged.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsDiagnostic.Test, "HypPvsCollectionNameAvailable")]
    [OutputType(typeof(NameAvailability))]
    public class TestHypPvsCollectionNameAvailableCommand : WcfCmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public Guid SiteId { get; set; }

        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string CollectionName { get; set; }

        protected override ReturnRecord Process()
        {
            var rr = this.Proxy.TestPvsCollectionNameAvailable(out var results, this.SiteId, this.CollectionName);
            this.VerboseWriter("The Test Pvs Collection Name Available operation returned result " + rr);

            if (rr.Matches(HostStatus.Success))
            {
                // The proxy's availability flag is copied as is into the output object.
                var nameavailability = new NameAvailability { Name = this.CollectionName, Available = results };
                this.WriteObject(nameavailability);
            }

            return rr;
        }
    }
}
