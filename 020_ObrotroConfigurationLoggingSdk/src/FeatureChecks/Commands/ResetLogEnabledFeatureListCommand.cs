using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.FeatureChecks.Commands
{
    /// <summary>
    /// This command resets the list of features that are considered enabled in the specified logging site.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "LogEnabledFeatureList")]
    public class ResetLogEnabledFeatureListCommand : WcfCmdletBase
    {
        /// <summary>
        /// Process the current requests for feature toggle.
        /// </summary>
        protected override ReturnRecord Process()
        {
            ReturnRecord res = null;
            try
            {
                // A connection or transport failure is reported separately from other failures.
                // This lets callers tell an unreachable service from an error raised by the call
                // itself.
                res = Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException e)
            {
                // ThrowTerminatingError does not return, so res stays null only if the call
                // failed.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.FailedToConnectToService, ErrorCategory.NotSpecified));
            }
            catch (System.Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.UnexpectedException, ErrorCategory.NotSpecified));
            }

            return res;
        }
    }
}
