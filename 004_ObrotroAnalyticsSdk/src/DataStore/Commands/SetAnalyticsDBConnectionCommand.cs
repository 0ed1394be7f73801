/*
 * Sets the Analytics database connection through SetDBConnectionCommand, which receives
 * Constants.Instance; the cmdlet emits ServiceStatusInfo objects and defaults to the DB
 * Connections parameter set.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(ServiceStatusInfo))]
    [Cmdlet(VerbsCommon.Set, "AnalyticsDBConnection", DefaultParameterSetName = "DB Connections")]
    public class SetAnalyticsDBConnectionCommand : SetDBConnectionCommand
    {
        public SetAnalyticsDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
