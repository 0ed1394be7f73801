using System;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    /// <summary>
    /// RemoveServiceGroup Command
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ConfigServiceGroup")]
    [OutputType(typeof(void))]
    public class RemoveConfigServiceGroupCommand : WcfCmdletBase
    {

        #region Parameters

        /// <summary>
        ///   Gets or sets the service group unique identifier.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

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
            // The call's ReturnRecord is returned unchanged; nothing is written to the pipeline,
            // matching the void output type.
            return this.Proxy.RemoveConfigServiceGroup(ServiceGroupUid, this.LoggingId);
        }
        #endregion Cmdlet Overrides
    }
}
