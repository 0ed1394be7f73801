/*
 * Declares the Rename-ConfigEdgeServer cmdlet on RenameCmdletBase<EdgeServer>. It picks one target
 * by Name, Uid or InputObject, then sends the service a one-entry dictionary that maps the Name
 * property's name to NewName. For example, -Name old -NewName new sends reference {Name="old"} and
 * values {"Name": "new"}. With PassThru set, the returned objects are written out.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Rename, "ConfigEdgeServer", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject)]
    [OutputType(typeof(EdgeServer))]
    public class RenameConfigEdgeServerCommand : RenameCmdletBase<EdgeServer>
    {
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ById, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public Guid Uid { get; set; }
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipeline = true)]
        public EdgeServer InputObject { get; set; }
        
        /// <summary>
        /// The base finds the key for the new value by looking up the ByName set at the first
        /// position. Keeping this property there is what makes the key "Name".
        /// </summary>
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByName, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public String Name { get; set; }
        
        /// <summary>
        /// NewName is found by looking up the ByName set at the second position, even when ById or
        /// ByInputObject is used. The ByName attribute is therefore needed in every case.
        /// </summary>
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ById, Mandatory = true, Position = PowerShellConstants.Positions.Second)]
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject, Mandatory = true, Position = PowerShellConstants.Positions.Second)]
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByName, Mandatory = true, Position = PowerShellConstants.Positions.Second)]
        [ValidateNotNullOrEmpty]
        [ValidateCharacters("\\/#?<>|[]")]
        [ValidateLength(1, 128)]
        public string NewName { get; set; }

        protected override void RegisterWcfProxy()
        {
            // Renaming uses the same service operation as Set-ConfigEdgeServer, passing only the
            // name change.
            ProxyCall = this.Proxy.SetConfigEdgeServer;
        }
    }
}
