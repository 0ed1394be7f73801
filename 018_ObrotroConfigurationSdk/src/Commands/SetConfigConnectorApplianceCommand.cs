/*
 * Declares the Set-ConfigConnectorAppliance cmdlet on SetCmdletBase<ConnectorAppliance>. Targets
 * come from one of three sets: piped objects, Uid values or names. The other optional parameters
 * carry the values to change, and PowerShell checks their validation attributes before binding.
 * RegisterWcfProxy wires in the service's SetConfigConnectorAppliance operation.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "ConfigConnectorAppliance", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject)]
    [OutputType(typeof(ConnectorAppliance))]
    public class SetConfigConnectorApplianceCommand : SetCmdletBase<ConnectorAppliance>
    {

        /// <summary>
        /// Accepts piped ConnectorAppliance objects. This is the default parameter set.
        /// </summary>
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipeline = true)]
        public ConnectorAppliance[] InputObject { get; set; }

        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ById, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public Guid[] Uid { get; set; }
        /// <summary>
        /// Gives the base the Uid array through the IdPropertyInternal override.
        /// </summary>
        protected override Array IdPropertyInternal { get { return Uid; } }
        
        
        [Parameter(ParameterSetName = PowerShellConstants.ParameterSetNames.ByName, Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipelineByPropertyName = true)]
        public String[] Name { get; set; }
        /// <summary>
        /// Gives the base the Name array through the NamePropertyInternal override.
        /// </summary>
        protected override String[] NamePropertyInternal { get { return Name; } }
        
        /// <summary>
        /// When supplied, it must not be empty and must have 1 to 128 characters.
        /// ValidateCharacters is given the set \ / # ? &lt; &gt; | [ ].
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 128)]
        [ValidateCharacters("\\/#?<>|[]")]
        public string ConnectorType { get; set; }
        
        /// <summary>
        /// Zero length is allowed, up to 256 characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateLength(0, 256)]
        public string Description { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsHealthy { get; set; }
        
        /// <summary>
        /// When supplied, it needs 1 to 255 characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 255)]
        public string MachineAddress { get; set; }
        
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
            // A method group conversion. The proxy method's signature must match the delegate type
            // of ProxyCall.
            ProxyCall = this.Proxy.SetConfigConnectorAppliance;
        }
    }
}
