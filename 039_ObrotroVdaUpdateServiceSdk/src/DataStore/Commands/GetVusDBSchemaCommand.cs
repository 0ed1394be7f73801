using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>
    /// Use the Get-VusDBSchema cmdlet to get the DB Schema.
    /// </summary>
    /// <example>
    ///   <code>PS C:\&gt; Get-VusDBSchema</code>
    ///   <para>Returns the current DB schema.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "VusDBSchema")]
    [OutputType(typeof(string))]
    public class GetVusDBSchemaCommand : GetDBSchemaCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.GetVusDBSchemaCommand" /> class.
        /// </summary>
        public GetVusDBSchemaCommand() : base(Constants.Instance)
        {
        }
    }
}
