using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>Cmdlet class, used to sets DB credentials.</summary>
    [Cmdlet(VerbsCommon.Set, "VusDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetVusDBCredentialsCommand : SetDBCredentialsCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.SetVusDBCredentialsCommand" /> class.
        /// </summary>
        public SetVusDBCredentialsCommand() : base(Constants.Instance)
        {
        }
    }
}
