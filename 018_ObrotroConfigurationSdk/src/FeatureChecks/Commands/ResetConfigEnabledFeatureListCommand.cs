namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///      Resets the enabled feature table for the current Site to default values.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "ConfigEnabledFeatureList")]
    public class ResetConfigEnabledFeatureListCommand : WcfCmdletBase
    {
        /// <summary>
        ///      Execute the requested command logic.
        /// </summary>
        /// <returns>
        ///      Command operation result.
        /// </returns>
        protected override ReturnRecord Process()
        {
            ReturnRecord rec = null;

            // Failures of the reset call are turned into terminating errors instead of a returned
            // record.
            try
            {
                rec = this.Proxy.ResetEnabledFeatures();
            }
            catch (CommunicationException e)
            {
                // A communication failure is reported as an invalid admin address, since the
                // service could not be reached.
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.InvalidAdminAddress, ErrorCategory.NotSpecified));
            }
            catch (Exception e)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.Exception, ErrorCategory.NotSpecified));
            }

            // Null only if an error was thrown above, which stops the command before this return
            // is used.
            return rec;
        }
    }
}
