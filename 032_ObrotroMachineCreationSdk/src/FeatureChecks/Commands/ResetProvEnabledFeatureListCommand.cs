/*
 * Asks the service to reset its list of enabled features and returns the service's record. Any
 * exception from the call becomes a terminating error, and communication failures get a code
 * separate from all other failures.
 */
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.MachineCreation.Sdk.FeatureChecks.Commands {

    [Cmdlet(VerbsCommon.Reset, "ProvEnabledFeatureList")]
    public class ResetProvEnabledFeatureListCommand : Obrotro.MachineCreation.Sdk.WcfCmdletBase {

        /// <summary>
        /// Both codes are cast from raw integers. One is used for communication failures and the
        /// other for every other exception.
        /// </summary>
        private const ReturnCode ServiceConnectionTerminatedCode = (ReturnCode)25;

        private const ReturnCode UnexpectedErrorCode = (ReturnCode)2;
        
        /// <summary>
        /// Process operations
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process() {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord toReturn = null;
            try {
                toReturn = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException ce)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ce, ServiceConnectionTerminatedCode, ErrorCategory.NotSpecified, null));
            }
            catch(Exception e)
            {
                this.ThrowTerminatingError(Obrotro.Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(e, UnexpectedErrorCode, ErrorCategory.NotSpecified, null)); 
            }
            // This line is reached only when the call returns normally, because
            // ThrowTerminatingError throws.
            return toReturn;
        }
    }
}
