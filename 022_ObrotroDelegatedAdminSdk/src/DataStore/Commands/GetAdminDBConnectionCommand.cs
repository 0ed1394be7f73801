using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    /// A Get-AdminDBConnection Cmdlet
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetAdminDBConnectionCommand : GetDBConnectionCommand
    {
        /// <summary>
        /// Default constructor for DAS cmdlets.
        /// </summary>
        public GetAdminDBConnectionCommand() : base(Constants.Instance) { }
    }
}
