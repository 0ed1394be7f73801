/*
 * Declares the Set-ConfigEdgeServer cmdlet on SetCmdletBase<EdgeServer>. Targets come from piped
 * objects, Uid values or names, and the optional parameters carry the values to change. PowerShell
 * rejects a value at binding when it fails a validation attribute. RegisterWcfProxy wires in the
 * service's SetConfigEdgeServer operation, which Rename-ConfigEdgeServer also uses.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "ConfigEdgeServer", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject)]
    [OutputType(typeof(EdgeServer))]
    public class SetConfigEdgeServerCommand : SetCmdletBase<EdgeServer>
    {

        /// <summary>
        /// The default set. It binds whole piped EdgeServer objects.
        /// </summary>
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipeline = true)]
        public EdgeServer[] InputObject { get; set; }

        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ById, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public Guid[] Uid { get; set; }
        /// <summary>
        /// Exposes the Uid array to the base through the IdPropertyInternal override.
        /// </summary>
        protected override Array IdPropertyInternal { get { return Uid; } }
        
        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByName, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public String[] Name { get; set; }
        protected override String[] NamePropertyInternal { get { return Name; } }
        
        /// <summary>
        /// Zero to 256 characters, so an empty string is accepted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateLength(0, 256)]
        public string Description { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsHealthy { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 255)]
        public string MachineAddress { get; set; }
        
        /// <summary>
        /// When supplied, it must be non-empty. It has no length bound, unlike MachineAddress.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        public string Sid { get; set; }
        
        /// <summary>
        /// A non-nullable Guid, so it reads Guid.Empty when omitted. The same holds for ZoneUid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid Uuid { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ZoneUid { get; set; }

        protected override void RegisterWcfProxy()
        {
            // The delegate signature of ProxyCall must match this proxy method.
            ProxyCall = this.Proxy.SetConfigEdgeServer;
        }
    }
}
