using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Removes events associated with a machine catalog provisioning operation
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvOperationEvent")]
    public class RemoveProvOperationEventCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the id of the event
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public long[] EventRecordId { get; set; }

        /// <summary>
        /// Gets or sets the Linked object name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateSet("ProvisioningScheme")]
        public string LinkedObjectType { get; set; }

        /// <summary>
        /// Gets or sets the linked object uid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [StringToGuidConverter()]
        public System.Guid LinkedObjectUid { get; set; }

        /// <summary>
        /// Gets or sets the 'All' switch parameter.
        /// </summary>
        [Parameter(ParameterSetName = "byAll", Mandatory = false)]
        public SwitchParameter All { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Every filter is optional, so unset ones reach the service as null, an empty GUID or
            // false, and the service decides what they select.
            return Proxy.RemoveProvOperationEvent(EventRecordId, LinkedObjectType, LinkedObjectUid, All);
        }
    }
}
