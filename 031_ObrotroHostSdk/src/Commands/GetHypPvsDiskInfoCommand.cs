using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// The cmdlet for getting the PvsDiskInfo objects that match the specified filter criteria.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypPvsDiskInfo")]
    [OutputType(typeof(PvsDiskInfo))]
    public class GetHypPvsDiskInfoCommand : WcfCmdletBase
    {
        /// <summary>
        /// Gets or sets the Farm Id of the PVS Disks to Retrieve.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "ByFarmId")]
        [Parameter(Mandatory = false, ValueFromPipeline = true, ParameterSetName = "ByStoreId")]
        [Parameter(Mandatory = false, ValueFromPipeline = true, ParameterSetName = "ByDiskLocatorId")]
        [ValidateNotNull]
        public Guid? FarmId { get; set; }

        /// <summary>
        /// Gets or sets the Site Id of the PVS Disks to Retrieve.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "BySiteId")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "ByStoreId")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "ByDiskLocatorId")]
        public Guid? SiteId { get; set; }

        /// <summary>
        /// Gets or sets the Store Id of the PVS Disks to Retrieve.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "ByStoreId")]
        public Guid? StoreId { get; set; }

        /// <summary>
        /// Gets or sets the Disk Locator Id of the PVS Disk to Retrieve.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "ByDiskLocatorId")]
        public Guid? DiskLocatorId { get; set; }

        /// <summary>
        /// Processes the record.
        /// </summary>
        /// <returns>The return value from the operation.</returns>
        protected override ReturnRecord Process()
        {
            // Parameters that are not in the active parameter set stay null and are passed as
            // null. The service applies whichever ids are set.
            ReturnRecord result = Proxy.GetPvsDiskInfo(
                                               out var pvsDiskInfo,
                                               this.FarmId,
                                               this.SiteId,
                                               this.StoreId,
                                               this.DiskLocatorId);

            VerboseWriter($"The GetPvsDiskInfo operation returned result {result}");

            // A null list on success simply writes nothing.
            if (result.Matches(HostStatus.Success) && pvsDiskInfo != null)
            {
                foreach (var item in pvsDiskInfo)
                {
                    WriteObject(item);
                }
            }

            return result;
        }
    }
}
