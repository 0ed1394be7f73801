using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System.Management.Automation;

    /// <summary>
    ///     Returns a connection string to the Configuration Database based on the supplied parameters.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof (string))]
    public class GetConfigDBConnectionCommand : GetDBConnectionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConfigDBConnectionCommand"/> class.
        /// </summary>
        public GetConfigDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
