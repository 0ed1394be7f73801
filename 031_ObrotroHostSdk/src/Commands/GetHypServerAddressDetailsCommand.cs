/*
 * Retrieves server address details from a hypervisor connection and writes each one to the
 * pipeline. The service's record is returned unchanged, so the base class handles any failure.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "HypServerAddressDetails")]
    [OutputType(typeof(HypervisorHostDetails))]
    public class GetHypServerAddressDetailsCommand : ConnectionBasedCmdlet
    {
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password)
        {
            ReturnRecord returnValue;

            HypervisorHostDetails[] hostDetails;

            // The container is disposed once the call returns. A null container passes a null
            // password.
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                returnValue = Proxy.GetAllServerAddressDetails(out hostDetails, hypervisorConnection, passwordContainer?.Password);
            }

            // A failed call or a null array writes nothing, but the record is still returned
            // below.
            if (returnValue.Matches(HostStatus.Success) && hostDetails != null)
            {
                foreach (var hostDetail in hostDetails)
                {
                    WriteObject(hostDetail);
                }
            }

            return returnValue;
        }
    }
}
