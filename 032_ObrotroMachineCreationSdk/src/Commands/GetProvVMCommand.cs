/*
 * Declares the Get cmdlet for provisioned VMs and turns the Locked and OutOfDate parameters into
 * filter clauses. Process appends those clauses with AddToFilter before it calls base.Process, so
 * they are in place before the base retrieval runs.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvVM")]
    [OutputType(typeof(ProvisionedVirtualMachine))]
    public class GetProvVMCommand : CommonGetCmdletBase
    {
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameterAttribute]
        public String ProvisioningSchemeName { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public String VMName { get; set; }

        /// <summary>
        /// Nullable, so an omitted Locked stays null and adds no clause, while an explicit $false
        /// still adds one.
        /// </summary>
        private Nullable<bool> locked;
        [Parameter(Mandatory = false)]
        public Nullable<bool> Locked
        {
            get
            {
                return this.locked;
            }
            set
            {
                this.locked = value;
            }
        }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public String Tag { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter OutOfDate { get; set; }

        protected override ReturnRecord Process()
        {
            this.VerboseWriter("GetProvVMCommand.DoWork - Entry");
            if (this.locked.HasValue)
            {
                this.VerboseWriter("GetProvVMCommand.Process Locked.IsPresent");
                // The boolean prints as True or False, so -Locked $false adds the clause Lock -eq
                // $False.
                this.AddToFilter($"Lock -eq ${this.Locked.Value}");
            }

            if (this.OutOfDate.IsPresent)
            {
                // The switch is checked only for presence, so -OutOfDate gives ImageOutOfDate -eq
                // $True, while -OutOfDate:$false adds nothing.
                this.AddToFilter($"ImageOutOfDate -eq ${this.OutOfDate.ToBool()}");
            }

            this.VerboseWriter($"GetProvVMCommand.DoWork Filter = [{this.Filter}]");
            var returnValue = base.Process();
            this.VerboseWriter("GetProvVMCommand.Process - Exit");
            return returnValue;
        }
    }
}
