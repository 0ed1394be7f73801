using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    ///  A Set-AdminDBCredentials Cmdlet
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AdminDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetAdminDBCredentialsCommand : SetDBCredentialsCommand
    {
        /// <summary>
        /// Default constructor for DAS cmdlet.
        /// </summary>
        public SetAdminDBCredentialsCommand() : base(Constants.Instance) { }
    }
}
