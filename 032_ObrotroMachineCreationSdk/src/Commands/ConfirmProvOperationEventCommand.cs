/*
 * Acknowledges provisioning operation events by passing the record IDs, the linked-object filter
 * and the All switch to the service. It writes no output objects.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsLifecycle.Confirm, "ProvOperationEvent")]
    public class ConfirmProvOperationEventCommand: LoggingCmdletBase
    {
        [Parameter(
            Mandatory = false,
            ValueFromPipelineByPropertyName = true)]
        public long[] EventRecordId { get; set; }
        [Parameter(
            Mandatory = false)]
        [ValidateSet("ProvisioningScheme")]
        public string LinkedObjectType { get; set; }
        [Parameter(
            Mandatory = false)]
        [StringToGuidConverter]
        public Guid LinkedObjectUid { get; set; }
        /// <summary>
        /// All is the only parameter tied to a named set. The parameters without a set name belong
        /// to every set.
        /// </summary>
        [Parameter(
            ParameterSetName = "byAll",
            Mandatory = false)]
        public SwitchParameter All { get; set; }

        protected override ReturnRecord Process()
        {
            return Proxy.ConfirmProvOperationEvent(EventRecordId, LinkedObjectType, LinkedObjectUid, All);
        }
    }
}
