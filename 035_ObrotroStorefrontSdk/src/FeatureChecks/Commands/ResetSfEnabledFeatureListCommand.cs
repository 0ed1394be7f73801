/*
 * Asks the server, through the proxy, to reset the enabled feature list and returns the proxy's
 * record. Any exception from the call becomes a terminating error.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Storefront.Sdk.FeatureChecks;
using System.ServiceModel;

namespace Obrotro.Storefront.Sdk.FeatureChecks.Commands
{
    /// <summary>
    /// Cmdlet resets the list of enabled features.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "SfEnabledFeatureList")]
    public class ResetSfEnabledFeatureListCommand : WcfCmdletBase
    {
        /// <summary>
        /// Access server with cmdlet defined request.
        /// </summary>
        protected override ReturnRecord Process()
        {
            ReturnRecord recordResult = null;

            try
            {
                recordResult = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException e)
            {
                // Communication failures get their own return code, so they stay distinct from
                // other method failures.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.CommunicationError));
            }
            catch (Exception e)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.MethodFailed));
            }

            // ThrowTerminatingError throws, so this line is reached only when the proxy call
            // returned normally.
            return recordResult;
        }
    }
}
