/*
 * Declares the New-ConfigEdgeServer cmdlet, which outputs an EdgeServer and builds on
 * NewCmdletBase<EdgeServer>. PowerShell checks the validation attributes before a value binds, so
 * a value that fails one is rejected at binding. RegisterWcfProxy points the inherited ProxyCall
 * at the service's NewConfigEdgeServer operation.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.New, "ConfigEdgeServer", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.ByInputObject)]
    [OutputType(typeof(EdgeServer))]
    public class NewConfigEdgeServerCommand : NewCmdletBase<EdgeServer>
    {
        
        /// <summary>
        /// Optional and may be empty: the 0 to 256 range admits a zero-length string.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        [ValidateLength(0, 256)]
        public string Description { get; set; }
        
        /// <summary>
        /// Required, with 1 to 255 characters. For example, a 256-character address fails
        /// ValidateLength and is never bound.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 255)]
        public string MachineAddress { get; set; }
        
        /// <summary>
        /// Required, with 1 to 128 characters, and takes the first position. ValidateCharacters is
        /// given the character set \ / # ? &lt; &gt; | [ ].
        /// </summary>
        [Parameter(Mandatory = true, Position = PowerShellConstants.Positions.First, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        [ValidateCharacters("\\/#?<>|[]")]
        [ValidateLength(1, 128)]
        public string Name { get; set; }
        
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        [ValidateNotNullOrEmpty]
        public string Sid { get; set; }
        
        /// <summary>
        /// Required. A piped object can supply it through its Uuid property.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Uuid { get; set; }
        
        /// <summary>
        /// Optional. Being a non-nullable Guid, it reads Guid.Empty when omitted.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid ZoneUid { get; set; }

        protected override void RegisterWcfProxy()
        {
            // A method group conversion. The proxy's NewConfigEdgeServer must match the signature
            // of the ProxyCall delegate type.
            ProxyCall = this.Proxy.NewConfigEdgeServer;
        }

    }
}
