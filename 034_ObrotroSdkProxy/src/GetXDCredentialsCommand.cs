using Obrotro.Sdk.Proxy.Cmdlets;
using System.Management.Automation;
using Obrotro.Sdk.Proxy.Cmdlets.Base;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// The GetXDCredentialsCommand cmdlet.
    /// </summary>
    [OutputType(typeof(XDCredentials[]))]
    [Cmdlet(VerbsCommon.Get, "XDCredentials")]
    public class GetXDCredentialsCommand : GetXDCredentialsCmdlet
    {
    }
}
