/*
 * Names the base schema cmdlet for Analytics; all behaviour comes from GetDBSchemaCommand, given
 * Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(string))]
    [Cmdlet(VerbsCommon.Get, "AnalyticsDBSchema")]
    public class GetAnalyticsDBSchemaCommand : GetDBSchemaCommand
    {
        public GetAnalyticsDBSchemaCommand() : base(Constants.Instance)
        {
        }
    }
}
