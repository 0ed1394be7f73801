/*
 * Declares the Set-ConfigZone cmdlet on SetCmdletBase<Zone>. Targets come from piped zones, Uid
 * values or names, and the optional parameters carry the changes. RegisterWcfProxy wires in the
 * service's SetConfigZone operation. Unlike the other Set cmdlets here, this one also declares
 * NewUid next to the Uid selector.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "ConfigZone", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject)]
    [OutputType(typeof(Zone))]
    public class SetConfigZoneCommand : SetCmdletBase<Zone>
    {
        /// <summary>
        /// Kept apart from the Uid array, which selects targets in the ById set. As a non-nullable
        /// Guid it reads Guid.Empty when omitted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid NewUid { get; set; }

        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ById, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public Guid[] Uid { get; set; }
        /// <summary>
        /// Exposes the Uid array to the base through the IdPropertyInternal override.
        /// </summary>
        protected override Array IdPropertyInternal { get { return Uid; } }
        
        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByName, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public String[] Name { get; set; }
        protected override String[] NamePropertyInternal { get { return Name; } }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateLength(0, 256)]
        public string Description { get; set; }
        
        /// <summary>
        /// A plain bool, so it reads false when omitted. The same holds for the next parameter.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool EnableHybridConnectivityForResourceLeases { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool EnableVdaConnectivityForResourceLeases { get; set; }
        
        /// <summary>
        /// Nullable, so it reads null when omitted, as does TenantId.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid? ExternalUid { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid? TenantId { get; set; }

        protected override void RegisterWcfProxy()
        {
            // The delegate signature of ProxyCall must match the proxy's SetConfigZone method.
            ProxyCall = this.Proxy.SetConfigZone;
        }
    }
}
