/*
 * Tests an Analytics database connection with the shared TestDBConnectionCommand, configured by
 * Constants.Instance; results are ServiceStatusInfo objects, and DB Connections is the default
 * parameter set.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(ServiceStatusInfo))]
    [Cmdlet(VerbsDiagnostic.Test, "AnalyticsDBConnection", DefaultParameterSetName = "DB Connections")]
    public class TestAnalyticsDBConnectionCommand : TestDBConnectionCommand
    {
        public TestAnalyticsDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
