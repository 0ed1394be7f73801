/*
 * Sets the database credentials for this service through the shared SetDBCredentialsCommand,
 * configured by Constants.Instance.
 */
using System.Security;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Set, "ProvDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetProvDBCredentialsCommand : SetDBCredentialsCommand
    {
        public SetProvDBCredentialsCommand()
            : base(Constants.Instance)
        { }
    }
}
