/*
 * Asks the service, through the proxy, to reset its enabled feature list, and returns the
 * service's record.
 */
namespace Obrotro.AppLibrary.Sdk.FeatureChecks.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System;
    using System.ServiceModel;
    using System.Management.Automation;

    [Cmdlet(VerbsCommon.Reset, "AppLibEnabledFeatureList")]
    public class ResetAppLibEnabledFeatureListCommand : WcfCmdletBase
    {
        #region protected
        protected override ReturnRecord Process ()
        {
            ReturnRecord returnRecord = null;

            try
            {
                returnRecord = this.Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException e)
            {
                // A CommunicationException becomes a NotFound terminating error, and any other
                // exception becomes ExceptionThrown. ThrowTerminatingError stops the command, so
                // returnRecord is returned only when the proxy call completed.
                this.ThrowTerminatingError (SdkErrorRecord.CreateErrorRecord (e, ReturnCode.NotFound));
            }
            catch (Exception e)
            {
                this.ThrowTerminatingError (SdkErrorRecord.CreateErrorRecord (e, ReturnCode.ExceptionThrown));
            }

            return returnRecord;
        }
        #endregion
    }
}
