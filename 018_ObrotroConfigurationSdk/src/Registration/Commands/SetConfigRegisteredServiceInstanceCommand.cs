using System;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    /// <summary>
    /// SetRegisteredServiceInstance Command
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ConfigRegisteredServiceInstance")]
    [OutputType(typeof(ServiceInstance))]
    public class SetConfigRegisteredServiceInstanceCommand : WcfCmdletBase
    {

        #region Parameters

        /// <summary>
        /// Gets or sets the unique GUID of a service instance to be set.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        [StringToGuidConverter]
        public Guid ServiceInstanceUid { get; set; }

        /// <summary>
        /// Gets or sets the address to be associated with the specified service instance.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 500)]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets print (PassThru) which causes the system to return updated
        /// information about the object. It is off by default.
        /// </summary>
        [Parameter]
        public SwitchParameter PassThru { get; set; }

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
            ServiceInstance instance;
            // PassThru is also passed to the service, so the updated instance is only requested
            // when it will be written.
            ReturnRecord returnValue = this.Proxy.SetServiceInstance(out instance, PassThru.ToBool(), ServiceInstanceUid, Address, true, this.LoggingId);

            // On failure nothing is written, even with PassThru, and the failing record is
            // returned.
            if (returnValue.IsSuccess)
            {
                // only write if PassThru is set
                if (PassThru.ToBool())
                {
                    WriteObject(instance);
                }
            }

            return returnValue;
        }
        #endregion Cmdlet Overrides
    }
}
