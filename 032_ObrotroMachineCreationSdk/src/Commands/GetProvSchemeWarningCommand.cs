/*
 * Declares the Get cmdlet for provisioning scheme warnings; Process only wraps the base retrieval
 * in verbose trace messages.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvSchemeWarning")]
    [OutputType(typeof(ProvWarning))]
    public class GetProvSchemeWarningCommand : CommonGetCmdletBase
    {
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public String ProvisioningSchemeName { get; set; }

        /// <summary>
        /// WarningId is a plain Int32, so it holds 0 when not supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Int32 WarningId { get; set; }

        protected override ReturnRecord Process()
        {
            this.VerboseWriter("GetProvSchemeWarning.Process - Entry");
            // The Filter value is logged before base.Process runs, so the trace shows it as it
            // stands when retrieval starts.
            this.VerboseWriter($"GetProvSchemeWarning.Process Filter = [{this.Filter}]");
            var returnValue = base.Process();
            this.VerboseWriter("GetProvSchemeWarning.Process - Exit");
            return returnValue;
        }
    }
}
