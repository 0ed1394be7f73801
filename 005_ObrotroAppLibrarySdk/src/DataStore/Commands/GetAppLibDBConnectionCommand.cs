/*
 * Exposes the shared get-database-connection command under the AppLib name. Its behaviour is
 * inherited and configured only by Constants.Instance.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetAppLibDBConnectionCommand : GetDBConnectionCommand
    {
        public GetAppLibDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
