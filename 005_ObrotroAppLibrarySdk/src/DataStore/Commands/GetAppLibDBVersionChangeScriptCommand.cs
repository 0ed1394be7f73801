/*
 * Exposes the shared database version change script command under the AppLib name, configured only
 * by passing Constants.Instance to the base.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetAppLibDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        public GetAppLibDBVersionChangeScriptCommand()
            : base(Constants.Instance)
        {
        }
    }
}
