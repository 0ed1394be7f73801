/*
 * Sets resource tags on a provisioning scheme's catalog-level resources, its machines, or both,
 * and writes one summary of counts and per-resource errors. Process first picks the machine names
 * to tag: the VMName of each piped ProvisionedVirtualMachine, else the single VMName, else a paged
 * GetVM query when ResourceType covers machines. It then branches on ResourceType.
 * SetResourceTagAll runs the scheme step before the machine step and stops if the scheme step
 * fails, and SetProvVMTagsByBatch sends names to the proxy in groups and stops at the first
 * failing group. Errors from both steps are merged, sorted and written only when the final record
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Collections;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet("Set", "ProvResourceTags", DefaultParameterSetName = "ParameterSetByName")]
    [OutputType(typeof(TagOperationDetailedSummary))]
    public class SetProvResourceTagsCommand : LoggingCmdletBase
    {
        [Parameter(ParameterSetName = "ParameterSetByName", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// In the by-name set this stays Guid.Empty; GetVMList filters by uid only when the name is
        /// empty.
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByUid", Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Takes precedence over VMName and over the GetVM query when it holds at least one
        /// element.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        public ProvisionedVirtualMachine[] InputObject { get; set; }

        [Parameter(Mandatory = false)]
        public string VMName { get; set; }

        /// <summary>
        /// Any value other than MachineCatalog or VirtualMachine, including the unset default, tags
        /// both the scheme and the machines.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ResourceType ResourceType { get; set; }

        /// <summary>
        /// Limited to 1..60 and passed to BySections as the section size for machine tagging.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 60)]
        public int VMBatchSize { get; set; } = 10;

        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord;
            // Starts empty and non-null, so a catalog-only run with no machine names needs no list
            // from GetVMList.
            IList<string> vmListToTag = new List<string>();
            TagOperationError[] schemeTagOperationErrors = null;
            IList<IList<TagOperationError>> vmTagOperationErrors = new List<IList<TagOperationError>>();

            // priority of parameter check
            // 1. inputobject
            // 2. vmname
            // 3. get vm list
            if (InputObject != null && InputObject.Count() > 0)
            {
                // Names are taken as they are; duplicates among the piped objects are not removed.
                vmListToTag = InputObject.Select(x => x.VMName).ToList();
            }
            else if (!string.IsNullOrEmpty(VMName))
            {
                vmListToTag.Add(VMName);
            }
            else if(ResourceType == ResourceType.All || ResourceType == ResourceType.VirtualMachine)
            {
                // Replaces the empty list with the names gathered from every page of the query.
                returnRecord = GetVMList(out vmListToTag);
                if (!returnRecord.IsSuccess)
                {
                    // A failed query ends the cmdlet before any tag is set and before any summary
                    // is written.
                    return returnRecord;
                }
            }

            // All and any other value fall to the default branch, which tags the catalog and
            // then the machines.
            switch (ResourceType)
            {
                case ResourceType.MachineCatalog:
                    returnRecord = SetProvSchemeTags(out schemeTagOperationErrors);
                    break;
                case ResourceType.VirtualMachine:
                    returnRecord = SetProvVMTagsByBatch(out vmTagOperationErrors, vmListToTag);
                    break;
                default:
                    returnRecord = SetResourceTagAll(out schemeTagOperationErrors, out vmTagOperationErrors, vmListToTag);
                    break;
            }

            // On failure no summary is written, so errors gathered from batches before the failing
            // one are not reported.
            if (returnRecord.IsSuccess)
            {
                // calculate summary
                int totalVMProcessed = 0;
                int totalVMFailed = 0;
                IList<TagOperationError> tagOperationErrors = new List<TagOperationError>();
                if (vmListToTag != null && vmListToTag.Count > 0)
                {
                    // A catalog-only run reports zero processed machines even if names were
                    // supplied through InputObject or VMName.
                    totalVMProcessed = ResourceType == ResourceType.MachineCatalog ? 0 : vmListToTag.Count;
                }

                if (schemeTagOperationErrors != null && schemeTagOperationErrors.Count() > 0)
                {
                    schemeTagOperationErrors.ForEach(scheme => tagOperationErrors.Add(scheme));
                }

                if (vmTagOperationErrors != null && vmTagOperationErrors.Count > 0)
                {
                    // Flattens the per-batch error lists; for example, batches returning 2 and 1
                    // errors give totalVMFailed 3, which counts error entries, not distinct
                    // machines.
                    var vmTagOperationErrorsList = vmTagOperationErrors.SelectMany(x => x).ToList();
                    totalVMFailed = vmTagOperationErrorsList.Count;
                    vmTagOperationErrorsList.ForEach(vm => tagOperationErrors.Add(vm));
                }

                // sort detail result by resource type and resource name
                var sortedTagOperationErrors = tagOperationErrors.OrderBy(x => x.ResourceType)
                                                                    .ThenBy(x => x.ResourceName)
                                                                    .ToList();
                // The details are ordered by ResourceType, then ResourceName, so catalog and
                // machine errors are grouped.
                var tagOperationDetailedSummary = new TagOperationDetailedSummary(totalVMProcessed, totalVMFailed, sortedTagOperationErrors);

                // write result
                WriteObject(tagOperationDetailedSummary);
            }

            return returnRecord;
        }

        /// <summary>
        /// Pages through GetVM 200 records at a time: offset 0 skips 0, offset 1 skips 200, offset
        /// 2 skips 400, and so on while the proxy answers MoreRecords.
        /// </summary>
        private ReturnRecord GetVMList(out IList<string> vmListToTag)
        {
            const int batchSize = 200;
            int offset = 0;
            vmListToTag = new List<string>();

            Dictionary<string, object> filters;
            // The name filter wins whenever a name is present; otherwise the uid filter is used.
            if (string.IsNullOrEmpty(ProvisioningSchemeName))
            {
                filters = new Dictionary<string, object>() { { nameof(ProvisioningSchemeUid), ProvisioningSchemeUid } };
            }
            else
            {
                filters = new Dictionary<string, object>() { { nameof(ProvisioningSchemeName), ProvisioningSchemeName } };
            }
            // Sorting every page request by the same key keeps the skip offsets walking one
            // ordered sequence.
            filters["SortBy"] = "+ADAccountSid";
            // Only VMName is requested, since the names are all the tagging calls need.
            var propertiesToRetrieve = new[] { "VMName" };

            ReturnRecord returnRecord;
            do
            {
                returnRecord = Proxy.CommonGet(out var totalSize, out var details, "GetVM", arguments: filters, variables: null, propertyList: propertiesToRetrieve, skip: offset * batchSize, batchSize, returnTotalAvailableResultCount: true);
                // Details are read only when the query reports a positive total.
                if (totalSize > 0)
                {
                    // Cast throws if an element is not a ProvisionedVirtualMachine.
                    foreach (ProvisionedVirtualMachine vm in details.Cast<ProvisionedVirtualMachine>())
                    {
                        vmListToTag.Add(vm.VMName);
                    }
                }
                offset++;
            } while (returnRecord.Matches(ReturnCode.MoreRecords));

            // The record of the last page is returned, and the caller checks its IsSuccess.
            return returnRecord;
        }

        private ReturnRecord SetResourceTagAll(out TagOperationError[] outSchemeTagOperationErrors, out IList<IList<TagOperationError>> outVMTagOperationErrors, IList<string> vmList)
        {
            // Assigned first so the out parameter is set even when the scheme step fails and
            // returns early.
            outVMTagOperationErrors = new List<IList<TagOperationError>>();

            var returnRecord = SetProvSchemeTags(out outSchemeTagOperationErrors);
            // A failed scheme step skips the machine step entirely.
            if (!returnRecord.IsSuccess)
            {
                return returnRecord;
            }

            returnRecord = SetProvVMTagsByBatch(out outVMTagOperationErrors, vmList);
            return returnRecord;
        }

        /// <summary>
        /// Times the single proxy call and logs the duration only when it succeeds.
        /// </summary>
        private ReturnRecord SetProvSchemeTags(out TagOperationError[] tagOperationErrors)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            VerboseWriter("Setting provisioning scheme level resources tags is starting.");
            var returnRecord = Proxy.SetProvSchemeTags(out tagOperationErrors, ProvisioningSchemeName, ProvisioningSchemeUid);
            stopWatch.Stop();
            if (returnRecord.IsSuccess)
            {
                VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Setting provisioning scheme level resources tags is complete. Duration = {0} ms.", stopWatch.ElapsedMilliseconds));
            }
            return returnRecord;
        }

        private ReturnRecord SetProvVMTagsByBatch(out IList<IList<TagOperationError>> tagOperationErrors, IList<string> vmList)
        {
            tagOperationErrors = new List<IList<TagOperationError>>();
            // With no names, success is returned without calling the proxy, leaving an empty error
            // list.
            if (vmList == null || vmList.Count == 0)
            {
                return ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            VerboseWriter("Setting machine level resources tags is starting.");
            var returnRecord = ReturnRecord.CreateRecord(ReturnCode.Success);
            // The batch size is mentioned only when the names span more than one batch.
            if (VMBatchSize < vmList.Count)
            {
                VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Tagging total {0} VMs with batch size {1}.", vmList.Count, VMBatchSize));
            }
            else
            {
                VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Tagging total {0} VMs.", vmList.Count));
            }

            Stopwatch stopWatch = Stopwatch.StartNew();
            foreach (var vmBatchList in vmList.BySections(VMBatchSize))
            {
                VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Tagging {0} VMs machine level resources.", vmBatchList.Length));
                // Each batch goes to the proxy separately with the same scheme name and uid.
                returnRecord = Proxy.SetProvVMTags(out TagOperationError[] vmTagOperationErrors, ProvisioningSchemeName, ProvisioningSchemeUid, vmBatchList);
                // Errors are kept even from a failing batch, before the loop stops.
                if (vmTagOperationErrors != null)
                {
                    tagOperationErrors.Add(vmTagOperationErrors);
                }
                // The first failing batch ends the loop, and later batches are not sent.
                if (!returnRecord.IsSuccess)
                {
                    break;
                }
            }
            stopWatch.Stop();
            // The completion time is logged only when the last batch sent succeeded.
            if (returnRecord.IsSuccess)
            {
                VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Setting machine level resources tags is complete. Duration = {0} ms.", stopWatch.ElapsedMilliseconds));
            }

            return returnRecord;
        }
    }
}
