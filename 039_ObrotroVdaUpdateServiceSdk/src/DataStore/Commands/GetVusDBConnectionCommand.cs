using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>Cmdlet class, used to get DB connection information: database name, server, port and credentials currently used by the service.</summary>
    /// <example>
    ///   <code>PS C:\&gt; Get-VusDBConnection</code>
    ///   <para>Returns current DB connections.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "VusDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetVusDBConnectionCommand : GetDBConnectionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.GetVusDBConnectionCommand" /> class.
        /// </summary>
        public GetVusDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
