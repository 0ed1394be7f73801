/*
 * Declares the Remove-ConfigEdgeServer cmdlet on RemoveCmdletBase. Each pipeline record's
 * references are added to one list, and EndProcessing sends them all in a single service call. For
 * example, -Name a,b yields two name references and one call, and a failed call ends the command
 * with a terminating error.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "ConfigEdgeServer", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject)]
    public class RemoveConfigEdgeServerCommand : RemoveCmdletBase
    {
        /// <summary>
        /// The base reads this array from the bound parameters under
        /// ParameterConstants.InputObjectParameterName. Each element goes through
        /// CreateSdkObjectReference, and a null reference is dropped.
        /// </summary>
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipeline = true)]
        public EdgeServer[] InputObject { get; set; }
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ById, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public Guid[] Uid { get; set; }
        /// <summary>
        /// Gives the base the Uid array. Each non-null entry becomes a reference keyed by UniqueId.
        /// </summary>
        protected override Array IdPropertyInternal { get { return Uid; } }
        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByName, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public String[] Name { get; set; }
        /// <summary>
        /// Gives the base the Name array. Null entries are skipped, and each remaining name becomes
        /// a reference.
        /// </summary>
        protected override String[] NamePropertyInternal { get { return Name; } }

        protected override void RegisterWcfProxy()
        {
            // EndProcessing invokes ProxyCall once with every collected reference and LoggingId,
            // so it must be set before then.
            ProxyCall = this.Proxy.RemoveConfigEdgeServer;
        }
    }
}
