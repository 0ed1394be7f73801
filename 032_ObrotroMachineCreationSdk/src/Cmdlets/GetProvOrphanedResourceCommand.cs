/*
 * Lists the hypervisor resources that the service reports as orphaned for one or more hypervisor
 * connections, and writes each resource to the pipeline separately.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ProvOrphanedResource")]
    [OutputType(typeof(HypResource))]
    public class GetProvOrphanedResourceCommand : WcfCmdletBase
    {
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid[] HypervisorConnectionUid { get; set; }                 
        

        protected override ReturnRecord Process()
        {
            ReturnRecord ret;
            HypResource[] arr;
            ret = Proxy.GetProvOrphanedResource(out arr, HypervisorConnectionUid);
            // Output is enumerated item by item and skipped when the record is null or failed, the
            // array is null, or nothing was found, so an empty result writes nothing but still
            // returns the record.
            if(ret != null && ret.IsSuccess && arr != null && arr.Any())
                WriteObject(arr, true);
            return ret;
        }
    }
}
