/*
 * Exposes the shared set-database-connection command under the AppLib name. All behaviour comes
 * from the base, which receives Constants.Instance through the constructor.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Set, "AppLibDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(Obrotro.Fma.Sdk.Utilities.Service.ServiceStatusInfo))]
    public class SetAppLibDBConnectionCommand : SetDBConnectionCommand
    {
        public SetAppLibDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
