using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>
    /// Use the Get-VusInstalledDBVersion cmdlet to get the installed DB Schema version.
    /// </summary>
    /// <example>
    /// <code>PS C:\&gt; Get-VusInstalledDBVersion</code>
    ///   <para>Retrieves the installed database schema version.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "VusInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetVusInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.GetVusInstalledDBVersionCommand" /> class.
        /// </summary>
        public GetVusInstalledDBVersionCommand() : base(Constants.Instance)
        {
        }
    }
}
