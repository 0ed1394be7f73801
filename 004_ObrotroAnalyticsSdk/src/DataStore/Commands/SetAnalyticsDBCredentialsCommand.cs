/*
 * Sets Analytics database credentials by reusing SetDBCredentialsCommand with Constants.Instance;
 * the Credentials parameter set is the default.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Set, "AnalyticsDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetAnalyticsDBCredentialsCommand : SetDBCredentialsCommand
    {
        public SetAnalyticsDBCredentialsCommand() : base(Constants.Instance)
        {
        }
    }
}
