/*
 * Clears the update time window for VMs of a provisioning scheme, using the parameters from
 * RequestProvVMUpdateCommand, and returns the service record without writing output.
 */
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Clear, "ProvVMUpdateTimeWindow")]
    public class ClearProvVMUpdateTimeWindowCommand : RequestProvVMUpdateCommand
    {
        protected override ReturnRecord Process()
        {
            return Proxy.ClearProvVMUpdateTimeWindow(this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.VMName, LoggingId);
        }
    }
}
