/*
 * Gets the list of VM objects for a hypervisor connection from the service and writes each one to
 * the pipeline. The record is returned as is, so the base class reports any failure, not this
 * class.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Provides the Mac address of the given VM
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypVMMacAddress")]
    [OutputType(typeof(HypervisorVMObject))]
    public class GetHypVMMacAddressCommand : ConnectionBasedCmdlet
    {
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password)
        {
            ReturnRecord returnValue;

            HypervisorVMObject[] hypervisorVMObject;

            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                // The password container lives only for this call. When no container is produced,
                // a null password is sent.
                returnValue = Proxy.GetHypervisorVmObjectList(out hypervisorVMObject, hypervisorConnection, passwordContainer?.Password);
            }

            VerboseWriter($"The GetConfigurationDataForItem operation returned result {returnValue}");

            if (returnValue.Matches(HostStatus.Success) && hypervisorVMObject != null)
            {
                foreach (var item in hypervisorVMObject)
                {
                    WriteObject(item);
                }
            }

            return returnValue;
        }
    }
}
