using Obrotro.Sdk.Proxy.Cmdlets;
using System.Management.Automation;
using Obrotro.Sdk.Proxy.Cmdlets.Base;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// The ClearXDCredentialsCommand cmdlet.
    /// </summary>
    [OutputType(typeof(XDCredentials))]
    [Cmdlet(VerbsCommon.Clear, "XDCredentials")]
    public class ClearXDCredentialsCommand : ClearXDCredentialsCmdlet
    {
    }
}
