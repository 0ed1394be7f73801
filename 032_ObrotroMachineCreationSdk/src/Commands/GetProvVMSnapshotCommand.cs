/*
 * Declares the Get cmdlet for VM snapshots and turns DeletionProtected into a filter clause that
 * is added before base.Process runs. The other parameters are tagged with
 * FilterParameterAttribute.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvVMSnapshot")]
    [OutputType(typeof(ProvisionedSnapshot))]
    public class GetProvVMSnapshotCommand : CommonGetCmdletBase
    {
        [Parameter(Mandatory = false, Position=1)]
        [FilterParameterAttribute]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameterAttribute]
        public String ProvisioningSchemeName { get; set; }

        [Parameter]
        [FilterParameterAttribute]
        public String VMName { get; set; }

        [Parameter]
        [FilterParameterAttribute]
        public String SnapshotName { get; set; }

        /// <summary>
        /// Nullable, so an omitted value stays null rather than false.
        /// </summary>
        [Parameter]
        [FilterParameterAttribute]
        public Nullable<bool> UserVisible { get; set; }

        /// <summary>
        /// DeletionProtected has no FilterParameterAttribute; it reaches the base only through the
        /// filter clause built in Process.
        /// </summary>
        [Parameter]
        public Nullable<bool> DeletionProtected { get; set; }

        protected override ReturnRecord Process()
        {
            this.VerboseWriter("GetProvVMSnapshotCommand.DoWork - Entry");

            if (this.DeletionProtected.HasValue)
            {
                this.VerboseWriter($"GetProvVMSnapshotCommand.Process DeletionProtected.HasValue");
                // Only a supplied value adds a clause; for example, -DeletionProtected $true
                // yields DeletionProtection -eq $True.
                this.AddToFilter($"DeletionProtection -eq ${this.DeletionProtected.Value}");
            }

            this.VerboseWriter($"GetProvVMSnapshotCommand.DoWork Filter = [{this.Filter}]");
            var returnValue = base.Process();
            this.VerboseWriter("GetProvVMSnapshotCommand.Process - Exit");
            return returnValue;
        }
    }
}
