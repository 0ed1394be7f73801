using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System.Management.Automation;

    /// <summary>
    /// Gets a PowerShell script to upgrade a database from one version to the next.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetConfigDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConfigDBVersionChangeScriptCommand"/> class.
        /// </summary>
        public GetConfigDBVersionChangeScriptCommand()
            : base(Constants.Instance)
        {
        }
    }
}
