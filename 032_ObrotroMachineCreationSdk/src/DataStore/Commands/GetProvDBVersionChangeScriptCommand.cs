/*
 * Returns database version change scripts for this service through the shared
 * GetDBVersionChangeScriptCommand, configured by Constants.Instance.
 */
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetProvDBVersionChangeScriptCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetDBVersionChangeScriptCommand
    {
        public GetProvDBVersionChangeScriptCommand()
            : base(Constants.Instance)
        {}
    }
}
