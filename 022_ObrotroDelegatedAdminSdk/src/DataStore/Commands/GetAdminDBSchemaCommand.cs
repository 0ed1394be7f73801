using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    ///  A Get-AdminDBSchema cmdlet
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminDBSchema")]
    [OutputType(typeof(string))]
    public class GetAdminDBSchemaCommand : GetDBSchemaCommand
    {
        /// <summary>
        /// Default constructor for the DAS cmdlet.
        /// </summary>
        public GetAdminDBSchemaCommand() : base(Constants.Instance) { }
    }
}
