namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using System.Management.Automation;
    using System.Security;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    ///     Sets the Machine Account or SQL authenticated account used to communicate with the Configuration Database.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ConfigDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetConfigDBCredentialsCommand : SetDBCredentialsCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetConfigDBCredentialsCommand"/> class.
        /// </summary>
        public SetConfigDBCredentialsCommand()
            : base(Constants.Instance)
        {
        }
    }
}
