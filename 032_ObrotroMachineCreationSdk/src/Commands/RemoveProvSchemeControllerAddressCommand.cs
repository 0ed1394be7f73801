using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Removes a StoreFront Controller address from a provisioning scheme that is used by the ticket plugin
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeControllerAddress")]
    [OutputType(typeof(ProvisioningScheme))]
    public class RemoveProvSchemeControllerAddressCommand : LoggingCmdletBase
    {
        /// <summary>
        /// These sets decide whether the scheme is given by name or by UID; ControllerAddress is
        /// required in both.
        /// </summary>
        private const string ParamsetByName = "byName";
        private const string ParamsetByUid = "byUid";

        /// <summary>
        /// Gets or sets the name of the provisioning scheme that needs a StoreFront Controller removed
        /// </summary>
        [Parameter(ParameterSetName = ParamsetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the UID of the provisioning scheme that needs a StoreFront Controller removed
        /// </summary>
        [Parameter(ParameterSetName = ParamsetByUid, Mandatory = true)]
        public System.Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the address of a StoreFront Controller that will be removed
        /// </summary>
        [Parameter(ParameterSetName = ParamsetByName, Mandatory = true, Position = 2, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParamsetByUid, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string[] ControllerAddress { get; set; }

        /// <summary>
        /// Removes the addresses; like Add-ProvSchemeControllerAddress it writes no output. The
        /// first address the service could not remove is reported.
        /// </summary>
        protected override ReturnRecord Process()
        {
            var ret = Proxy.RemoveProvisioningSchemeControllerAddressList(out var results, out _, this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.ControllerAddress, LoggingId);
            return ret.IsSuccess ? results?.FirstOrDefault(r => !r.IsSuccess) ?? ret : ret;
        }
    }
}
