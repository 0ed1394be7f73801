using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    /// A Get-AdminInstalledDBVersionCommand Cmdlet
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetAdminInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        /// <summary>
        /// Default constructor for DAS cmdlet.
        /// </summary>
        public GetAdminInstalledDBVersionCommand() : base(Constants.Instance) { }
    }
}
