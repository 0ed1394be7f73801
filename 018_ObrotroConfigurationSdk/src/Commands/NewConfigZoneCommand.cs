using System;
using System.Management.Automation;
using Obrotro.Configuration.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    /// <summary>
    /// Create a Obrotro Virtual Apps and Desktops configuration zone.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "ConfigZone", DefaultParameterSetName = "ByInputObject"), OutputType(typeof(Zone))]
    public class NewConfigZoneCommand : NewCmdletBase<Zone>
    {
        /// <summary>
        /// Specify the new Zone's description.
        /// </summary>
        [ValidateLength(0, 256)]
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        [FilterParameter]
        public string Description { get; set; }

        /// <summary>
        /// Enable Hybrid Connectivity for resource leases on this zone.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        [FilterParameter]
        public bool EnableHybridConnectivityForResourceLeases { get; set; }

        /// <summary>
        /// Enable VDA Connectivity for resourse leases on this zone.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        [FilterParameter]
        public bool EnableVdaConnectivityForResourceLeases { get; set; }

        /// <summary>
        /// Optionally specify the ExternalUid of the Zone you are creating.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        [FilterParameter]
        public Guid? ExternalUid { get; set; }

        //need this to prevent '\' and '|' in name
        [ValidateCharacters("\\/#?<>|[]")]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 64)]
        [Parameter(Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true, ValueFromPipeline = false)]
        [FilterParameter]
        public string Name { get; set; }

        /// <summary>
        /// Specify the TenantId to create the new zone within.
        /// </summary>
        /// <remarks>If not specified, the new object will be created in the Host owner tenant.</remarks>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        [FilterParameter]
        public Guid? TenantId { get; set; }

        #region Wcf proxy
        /// <summary>
        /// The base class calls this to bind the service operation. Every bound parameter marked
        /// FilterParameter becomes part of the request, so a new property here needs that attribute
        /// to reach the service. Name is checked by PowerShell before this runs: 1 to 64
        /// characters, none of \ / # ? &lt; &gt; | [ ]. Description may be empty but not over 256.
        /// TenantId and ExternalUid stay null when omitted.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // register Wcf function
            ProxyCall = Proxy.NewConfigZone;
        }
        #endregion  Wcf proxy
    }
}
