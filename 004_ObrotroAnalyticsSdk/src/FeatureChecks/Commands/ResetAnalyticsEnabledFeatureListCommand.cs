/*
 * Asks the service to reset its enabled feature list and returns the service's record; any failure
 * stops the pipeline with an error record.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.FeatureChecks.Commands
{
    [Cmdlet(VerbsCommon.Reset, "AnalyticsEnabledFeatureList")]
    public class ResetAnalyticsEnabledFeatureListCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            ReturnRecord returnRecord = null;
            try
            {
                returnRecord = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException ex)
            {
                // Communication faults map to an invalid-connection code; this catch must stay
                // above the general one to keep that distinction.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.AnalyticsInvalidConnection, ErrorCategory.NotSpecified, null));
            }
            catch (Exception ex)
            {
                // Any other exception maps to ExceptionOccurred.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.ExceptionOccurred, ErrorCategory.NotSpecified, null));
            }
            // Reached only when the call succeeded, because ThrowTerminatingError throws.
            return returnRecord;
        }
    }
}
