using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// The cmdlet for getting the PvsStore objects that match the specified filter criteria.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypPvsStore")]
    [OutputType(typeof(PvsStore))]
    public class GetHypPvsStoreCommand : WcfCmdletBase
    {
        /// <summary>
        /// Gets or sets the Farm Id of the PVS Store to Retrieve.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "ByFarmId")]
        [Parameter(Mandatory = false, ValueFromPipeline = true, ParameterSetName = "BySiteId")]
        [ValidateNotNull]
        public Guid? FarmId { get; set; }

        /// <summary>
        /// Gets or sets the Site Id of the PVS Store to Retrieve.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "BySiteId")]
        public Guid? SiteId { get; set; }

        /// <summary>
        /// Processes the record.
        /// </summary>
        /// <returns>The return value from the operation.</returns>
        protected override ReturnRecord Process()
        {
            // In the ByFarmId set SiteId is null, and in BySiteId FarmId may be null. Both are
            // passed through as they are.
            ReturnRecord result = Proxy.GetPvsStore(
                                               out var pvsStore,
                                               this.FarmId,
                                               this.SiteId);

            VerboseWriter($"The GetPvsStore operation returned result {result}");

            // A null store list on success writes nothing.
            if (result.Matches(HostStatus.Success) && pvsStore != null)
            {
                foreach (var item in pvsStore)
                {
                    WriteObject(item);
                }
            }

            return result;
        }
    }
}
