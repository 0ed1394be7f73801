/*
 * Exposes the shared get-DB-connection cmdlet under the Analytics name; the base class does the
 * work, configured by Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(string))]
    [Cmdlet(VerbsCommon.Get, "AnalyticsDBConnection", DefaultParameterSetName = "AllScripts")]
    public class GetAnalyticsDBConnectionCommand : GetDBConnectionCommand
    {
        public GetAnalyticsDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
