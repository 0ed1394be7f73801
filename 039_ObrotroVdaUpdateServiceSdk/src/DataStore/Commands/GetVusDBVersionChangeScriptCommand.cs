using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>Get-VusDBVersionChangeScript returns a file.</summary>
    /// <para>Gets the specified database version change script and shows the version of the database.</para>
    /// <example>
    /// <code>PS C:\&gt; Get-VusDBVersionChangeScript -OutputScriptsDirectoryPath dbConfigDirectory -Version 7.42.0.000</code> <para>Gets a specific database version change script and displays the version to which the database will be upgraded.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "VusDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetVusDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.GetVusDBVersionChangeScriptCommand" /> class.
        /// </summary>
        public GetVusDBVersionChangeScriptCommand() : base(Constants.Instance)
        {
        }
    }
}
