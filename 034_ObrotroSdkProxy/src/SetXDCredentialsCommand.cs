using Obrotro.Sdk.Proxy.Cmdlets;
using System.Management.Automation;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// The SetXDCredentialsCommand cmdlet.
    /// </summary>
    [OutputType(typeof(string))]
    [Cmdlet(VerbsCommon.Set, "XDCredentials")]
    public class SetXDCredentialsCommand : SetXDCredentialsCmdlet
    {
    }
}
