/*
 * Keeps the old Cancel-ProvVMUpdate name working. It reuses the scheme and VM parameters from
 * RequestProvVMUpdateCommand and forwards them to the service's cancel call after a deprecation
 * warning.
 */
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet("Cancel", "ProvVMUpdate")]
    public class CancelProvVMUpdateCommand : RequestProvVMUpdateCommand
    {
        protected override ReturnRecord Process()
        {
            // The warning is written before the service call, so it appears whatever the call's
            // outcome.
            this.WriteWarning("This cmdlet has been deprecated and replaced by Clear-ProvVMUpdateTimeWindow. Clear-ProvVMUpdateTimeWindow is the new name for Cancel-ProvVMUpdate and provides all the same functionality, please use it going foward in place of Cancel-ProvVMUpdate.");
            return Proxy.CancelProvVMUpdate(this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.VMName, LoggingId);
        }
    }
}
