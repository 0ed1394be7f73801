/*
 * Asks the service to reset its enabled-feature list and returns the service's record, turning any
 * failure into a terminating error.
 */
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.ADIdentity.Sdk.FeatureChecks.Commands
{
    [Cmdlet(VerbsCommon.Reset, "AcctEnabledFeatureList")]
    public class ResetAcctEnabledFeatureListCommand : WcfCmdletBase
    {

        protected override ReturnRecord Process()
        {
            ReturnRecord record = null;
            try
            {
                record = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException ex)
            {
                // Communication failures are caught first so they report WcfCommunicationFailure;
                // anything else falls through to UnhandledException.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.WcfCommunicationFailure, ErrorCategory.NotSpecified, null));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.UnhandledException, ErrorCategory.NotSpecified, null));
            }
            return record;
        }
    }

}
