using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Removes from the database a pending image for a name or ID delete
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvImagesPendingDelete")]
    [OutputType(typeof(PendingImageDelete))]
    public class RemoveProvImagesPendingDeleteCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The only parameter set; Id binds by position or from a pipeline property.
        /// </summary>
        private const string ParamsetById = "byId";

        /// <summary>
        /// Gets or sets to Id of the item you wish to remove from the database
        /// </summary>
        [Parameter(ParameterSetName = ParamsetById, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a value determining if the you wish to cancel deletion of the image
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter ForceDelete { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Logs the single Id as a joined list.
            VerboseWriter("Deleting Pending Images " + string.Join(", ", new[] { Id.ToString() }));
            // Zero or a negative Id is still sent to the service, only without this extra log
            // line.
            if (Id > 0)
            {
                VerboseWriter("Provisioning scheme by UID " + Id);
            }

            // ForceDelete is sent as a plain bool; leaving it out sends false.
            return Proxy.RemoveProvPendingImageDelete(Id, ForceDelete.ToBool(), LoggingId);
        }
    }
}
