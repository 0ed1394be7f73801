/*
 * Stops a virtual machine at a hosting unit item path, over a hypervisor connection the base
 * cmdlet supplies. The optional password is unwrapped for the proxy call and disposed afterwards.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;

    [Cmdlet(VerbsLifecycle.Stop, "HypVM")]
    public class StopHypVMCommand : HostingUnitBasedCmdlet
    {
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password, string itemPath)
        {
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                // The password chars are only valid inside this using block, because disposing the
                // container ends their use after StopVm returns.
                return this.Proxy.StopVm(hypervisorConnection, itemPath, passwordContainer == null ? null : passwordContainer.Password);
            }
        }
    }
}
