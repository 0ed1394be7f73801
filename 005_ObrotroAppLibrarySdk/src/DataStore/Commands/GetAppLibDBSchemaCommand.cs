/*
 * Exposes the shared database schema command under the AppLib name. Everything is inherited except
 * the Constants.Instance passed to the base.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System.ServiceModel;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibDBSchema")]
    [OutputType(typeof(string))]
    public class GetAppLibDBSchemaCommand : GetDBSchemaCommand
    {
        public GetAppLibDBSchemaCommand()
            : base(Constants.Instance)
        {
        }
    }
}
