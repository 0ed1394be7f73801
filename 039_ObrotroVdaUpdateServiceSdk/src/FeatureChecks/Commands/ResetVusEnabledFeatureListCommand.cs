using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.FeatureChecks.Commands
{
    /// <summary>
    /// Deletes the FeatureToggle holding the custom enabled features and
    /// resets the state of the features to its default value.<para />
    /// </summary>
    /// <example>
    ///   <code>PS C:\&gt; Reset-VusEnabledFeatureList </code>
    ///   <para>Resets all features.</para>
    /// </example>
    [Cmdlet("Reset", "VusEnabledFeatureList")]
    public class ResetVusEnabledFeatureListCommand : WcfCmdletBase
    {
        /// <inheritdoc />
        protected override ReturnRecord Process()
        {
            // Stays null only if a catch block below falls through; ThrowTerminatingError normally
            // ends the pipeline, so the return is reached only on a successful call.
            ReturnRecord returnRecord = null;
            try
            {
                returnRecord = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException ex)
            {
                // Network faults are reported with their own code so they can be told apart from
                // service-side failures.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.WCFNetworkFailed, ErrorCategory.NotSpecified, null));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.Failed, ErrorCategory.NotSpecified, null));
            }
            return returnRecord;
        }
    }
}
