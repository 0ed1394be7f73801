/*
 * Exposes the shared installed-database-version command under the AppLib name, returning a
 * System.Version. Only Constants.Instance is supplied to the base.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System.ServiceModel;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Get, "AppLibInstalledDBVersion")]
    [OutputType(typeof(System.Version))]
    public class GetAppLibInstalledDBVersionCommand : GetInstalledDBVersionCommand
    {
        public GetAppLibInstalledDBVersionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
