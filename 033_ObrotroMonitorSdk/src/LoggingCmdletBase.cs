/*
 * Ties the shared logging cmdlet base to the Monitor service by supplying the Monitor Constants
 * singleton and a proxy factory that returns a MonitorClient.
 */
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;


#pragma warning disable 1591
namespace Obrotro.Monitor.Sdk
{
    public abstract class LoggingCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IMonitor>
    {
        protected LoggingCmdletBase() : base(Constants.Instance)
        {
        }


        protected override IMonitor CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Every argument goes to the client unchanged and in the same order, so the endpoint,
            // auth, trace and site settings come only from the caller.
            return new MonitorClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
