/*
 * Asks the service proxy to reset its enabled-feature list and returns the proxy's record to the
 * cmdlet base. A communication failure becomes a terminating NoAccess error, and any other
 * exception becomes a terminating UnknownError.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.FeatureChecks.Commands
{
    /// <summary>
    /// ResetAdminEnabledFeatureListCommand objects run the Reset method.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "AdminEnabledFeatureList")]
    public class ResetAdminEnabledFeatureListCommand : WcfCmdletBase
    {
        /// <summary>
        /// The process block.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Starts as null because the compiler treats the catch blocks as able to fall through
            // to the return. ThrowTerminatingError throws, so the return runs only after the proxy
            // call has returned.
            ReturnRecord retVal = null;
            try
            {
                retVal = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.NoAccess));
            }
            // Handle the uncaught exceptions here.
            catch (Exception ex)
            {         
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.UnknownError));
            }

            return retVal;
        }
    }
}
