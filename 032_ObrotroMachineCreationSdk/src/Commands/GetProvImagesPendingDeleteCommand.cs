/*
 * Lists images waiting for deletion. The shared get-cmdlet base does the querying, and each
 * FilterParameter property can narrow the results by hosting unit, image or storage.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvImagesPendingDelete")]
    [OutputType(typeof(PendingImageDelete))]
    public class GetProvImagesPendingDeleteCommand : CommonGetCmdletBase
    {
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid HostingUnitUid { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameter]
        public String ImageId { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String StorageId { get; set; }

        /// <summary>
        /// Adds no conversion of its own and delegates entirely to the base implementation.
        /// </summary>
        protected override Object[] PerformClientSideConversion(Object[] values)
        {
            return base.PerformClientSideConversion(values);
        }
    }
}
