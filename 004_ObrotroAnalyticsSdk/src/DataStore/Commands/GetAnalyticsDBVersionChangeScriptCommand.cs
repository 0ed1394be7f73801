/*
 * Binds the shared version-change-script cmdlet to Analytics by passing Constants.Instance; output
 * objects and logic come from the base class.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(PSObject))]
    [Cmdlet(VerbsCommon.Get, "AnalyticsDBVersionChangeScript")]
    public class GetAnalyticsDBVersionChangeScriptCommand : GetDBVersionChangeScriptCommand
    {
        public GetAnalyticsDBVersionChangeScriptCommand() : base(Constants.Instance)
        {
        }
    }
}
