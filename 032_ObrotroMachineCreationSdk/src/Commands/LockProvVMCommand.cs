/*
 * Locks provisioned VMs in a scheme by sending their IDs to the service proxy in batches of at
 * most BatchSize. The ID array is copied into a list that is consumed from the front, with one
 * proxy call per batch. Each call passes both the scheme name and the UID, and only the one
 * belonging to the chosen parameter set is set by the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Lock, "ProvVM")]
    [OutputType(typeof(void))]
    public class LockProvVMCommand : LoggingCmdletBase
    {
        private const int BatchSize = 1000;

        [Parameter(ParameterSetName = "byName", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        [Parameter(ParameterSetName = "byUid", Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        [PSObjectToVMIdConverter]
        public string[] VMID { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 64)]
        public string Tag { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord ticket = ReturnRecord.CreateRecord(ReturnCode.Success);
            var machineList = new List<string>(VMID);
            VerboseWriter(String.Format(CultureInfo.InvariantCulture, "Locking {0} VMs in batches of {1}", machineList.Count, BatchSize));

            // For 2500 IDs the loop makes calls of 1000, 1000 and 500. The value returned is the
            // record from the last call, or the initial success record if the list is empty.
            while (machineList.Count > 0)
            {
                var machineBatch = machineList.Take(BatchSize).ToList();
                machineList.RemoveRange(0, machineBatch.Count);

                VerboseWriter(String.Format(CultureInfo.InvariantCulture, "Locking {0} VMs", machineBatch.Count));
                ticket = Proxy.LockProvisionedVM(ProvisioningSchemeName, ProvisioningSchemeUid, machineBatch.ToArray(), Tag, LoggingId);
            }

            return ticket;
        }
    }
}
