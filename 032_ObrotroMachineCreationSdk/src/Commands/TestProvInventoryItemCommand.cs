namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The test-provinventoryitem cmdlt.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, ObjectType.Prov + ObjectType.InventoryItem)]
    [OutputType(typeof(InventoryItemValidationResult))]
    public class TestProvInventoryItemCommand : WcfCmdletBase
    {
        #region Properties
        /// <summary>
        /// Gets or sets the name of the hosting unit to test with.
        /// </summary>
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        public string HostingUnitName { get; set; }

        /// <summary>
        /// Gets or sets the uid of the hosting unit to test with.
        /// </summary>
        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [StringToGuidConverter]
        public Guid HostingUnitUid { get; set; }

        /// <summary>
        /// Gets or sets the inventory path to test.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string InventoryPath { get; set; }
        #endregion Properties

        #region Protected Methods

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: "Process",
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            // This initial record is replaced by the proxy result.
            var result = ReturnRecord.CreateRecord(ReturnCode.Success);
            string[] reasons;
            result = this.Proxy.TestProvInventoryItem(
                out reasons,
                this.HostingUnitName,
                this.HostingUnitUid,
                this.InventoryPath);

            // Reasons are read only on success; on failure the array may be unset, and the service
            // record alone reports the error.
            if (result.IsSuccess)
            {
                foreach (var reason in reasons)
                {
                    // Each reason becomes its own output object, so an inventory item that passes
                    // yields no output.
                    this.WriteObject(new InventoryItemValidationResult { ErrorMessage = reason });
                }
            }

            return result;
        }

        /// <summary>
        /// A validation result received from the back-end service.
        /// This result is presented to the PowerShell user. If this changes,
        /// documentation for Test-ProvInventoryItem.md must be updated.
        /// </summary>
        public sealed class InventoryItemValidationResult
        {
            /// <summary>
            /// Gets or sets the  error message for an individual result from Test-ProvInventoryItem.
            /// </summary>
            public string ErrorMessage { get; set; }
        }
        #endregion Protected Methods
    }
}
