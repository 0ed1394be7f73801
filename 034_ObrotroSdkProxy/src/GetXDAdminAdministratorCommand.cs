using Obrotro.Sdk.Proxy.Cmdlets;
using System.Management.Automation;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// The Get-XDAdminAdministrator cmdlet.
    /// </summary>
    [OutputType(typeof(Administrator[]))]
    [Cmdlet(VerbsCommon.Get, "XDAdminAdministrator")]
    public class GetXDAdminAdministratorCommand : GetXDAdminAdministratorCmdlet
    {
    }
}
