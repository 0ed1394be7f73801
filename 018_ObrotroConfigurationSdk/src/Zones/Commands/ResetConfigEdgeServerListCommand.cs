namespace Obrotro.Configuration.Sdk.Zones.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk.Resources;

    using System;
    using System.Management.Automation;
    using System.ServiceModel;

    /// <summary>
    /// ResetConfigEdgeServerListCommand resets the list of edge servers.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "ConfigEdgeServerList")]
    public class ResetConfigEdgeServerListCommand : WcfCmdletBase
    {
        /// <summary>
        /// Process record of the cmdlet.
        /// </summary>
        /// <returns> Returns result of the process. </returns>
        protected override ReturnRecord Process()
        {
            // Stays null only if a catch below runs, and ThrowTerminatingError does not return, so
            // a null is never handed back from a failed call.
            ReturnRecord retval = null;
            try
            {
                retval = Proxy.ResetEdgeServers();
            }
            catch(CommunicationException commException)
            {
                // Communication failures get their own return code so callers can tell a failed
                // web service call from any other error; this catch must stay ahead of the general
                // one.
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(commException, ReturnCode.WebServiceCallFailed));
            }
            catch (Exception e)
            {
                this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(e, ReturnCode.UnknownError));
            }

            return retval;
        }
    }
}
