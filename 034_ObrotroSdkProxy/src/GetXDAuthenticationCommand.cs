using Obrotro.Sdk.Proxy.Cmdlets;
using System.Management.Automation;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// The Get-XDAuthentication cmdlet.
    /// </summary>
    [OutputType(typeof(string))]
    [Cmdlet(VerbsCommon.Get, "XDAuthentication")]
    public class GetXDAuthenticationCommand : GetXDAuthenticationCmdlet
    {
    }
}
