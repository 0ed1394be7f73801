using System;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    /// <summary>
    /// UnregisterRegisteredServiceInstance Command
    /// </summary>
    [Cmdlet(VerbsLifecycle.Unregister, "ConfigRegisteredServiceInstance")]
    [OutputType(typeof(void))]
    public class UnregisterConfigRegisteredServiceInstanceCommand : WcfCmdletBase
    {

        #region Parameters

        /// <summary>
        /// Gets or sets the service instance unique identifier.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceInstanceUid { get; set; }

        /// <summary>
        /// Gets or sets a GUID that identifies a logging session.
        /// </summary>
        [Parameter]
        public Nullable<Guid> LoggingId { get; set; }
        #endregion Parameters

        #region Cmdlet Overrides
        //---------------------------------------------------
        protected override ReturnRecord Process()
        {
            // The call's ReturnRecord is returned unchanged; nothing is written, matching the void
            // output type.
            return this.Proxy.UnregisterRegisteredServiceInstance(ServiceInstanceUid, this.LoggingId);
        }
        #endregion Cmdlet Overrides
    }
}
