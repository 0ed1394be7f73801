/*
 * Exposes the shared set-database-credentials command under the AppLib name, configured only by
 * passing Constants.Instance to the base.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Set, "AppLibDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetAppLibDBCredentialsCommand : SetDBCredentialsCommand
    {
        public SetAppLibDBCredentialsCommand()
            : base(Constants.Instance)
        {
        }
    }
}
