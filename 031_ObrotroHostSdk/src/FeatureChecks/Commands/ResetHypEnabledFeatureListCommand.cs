using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.FeatureChecks.Commands
{
    [Cmdlet(VerbsCommon.Reset, "HypEnabledFeatureList", SupportsShouldProcess = false)]
    public class ResetHypEnabledFeatureListCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            ReturnRecord returnValue = null;
            // try to connect. If we don't exit by terminate, return standard error message
            try
            {
                // A null result only remains if the call itself returns null; every exception
                // below terminates.
                returnValue = this.Proxy.ResetEnabledFeatures();
            }
            // This should only be thrown anymore for connection issues - possibly after retrying if recoverable. Throw to terminate on connection issue.
            catch (System.ServiceModel.CommunicationException ce)
            {
                // Communication failures are reported as network errors so callers can tell them
                // apart from service faults.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ce, ReturnCode.NetworkError, ErrorCategory.NotSpecified, null));
            }
            // Admin's WCF auto-translates exceptions to fault contracts. Client's WCF translates these back into exceptions, so code needs to handle them in catch block
            catch (Exception e)
            {
                // Faults from the service arrive here as exceptions and end the command with the
                // default error code.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.DefaultError, ErrorCategory.NotSpecified, null));
            }

            return returnValue;
        }
    }
}
