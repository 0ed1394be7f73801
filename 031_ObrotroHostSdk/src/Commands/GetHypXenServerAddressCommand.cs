/*
 * Lists the addresses of a XenServer hypervisor connection and writes each one to the pipeline as
 * a string. Any other connection type gets HypervisorConnectionNotXenServer back without a proxy
 * call. Otherwise the proxy's status record is returned whether or not it succeeded.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System.Management.Automation;
    using System.Security;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;

    /// <summary>
    /// XenServer Get-HypHypervisorConnection Helper Cmdlet.
    /// Internal Use only
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypXenServerAddress")]
    [OutputType(new[] {typeof(string)})]
    public class GetHypXenServerAddressCommand : ConnectionBasedCmdlet
    {
        /// <inheritdoc cref="ConnectionBasedCmdlet.PerformWork" />
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, SecureString password)
        {
            // this is XenServer specific operation
            if (hypervisorConnection.ConnectionType != ConnectionType.XenServer)
            {
                return ReturnRecord.CreateRecord(HostStatus.HypervisorConnectionNotXenServer);
            }
            
            ReturnRecord result;
            string[] addresses;
            // The plain-text password exists only inside this using block, so it is disposed as
            // soon as the proxy call returns. A null container passes a null password.
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                result = Proxy.GetAllXenServerAddresses(out addresses, hypervisorConnection, passwordContainer?.Password);
            }

            if (result.Matches(HostStatus.Success))
            {
                foreach (string address in addresses)
                {
                    WriteObject(address);
                }
            }
            return result;
        }
    }
}
