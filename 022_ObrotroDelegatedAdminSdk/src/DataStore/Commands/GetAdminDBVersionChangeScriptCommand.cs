using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    ///  A Get-AdminDBVersionChangeScriptCommand cmdlet
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetAdminDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        /// <summary>
        /// A default constructor for the DAS cmdlet.
        /// </summary>
        public GetAdminDBVersionChangeScriptCommand() : base(Constants.Instance) { }
    }
}
