using Obrotro.Sdk.Proxy.Cmdlets;
using System.Management.Automation;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// The Get-XDAuthenticationEx cmdlet.
    /// </summary>
    [OutputType(typeof(string))]
    [Cmdlet(VerbsCommon.Get, "XDAuthenticationEx")]
    public class GetXDAuthenticationExCommand : GetXDAuthenticationExCmdlet
    {
    }
}
