/*
 * Specializes the shared WCF cmdlet base for the Monitor service, giving it the Monitor Constants
 * singleton and a factory that opens a MonitorClient.
 */
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;


#pragma warning disable 1591
namespace Obrotro.Monitor.Sdk
{
    public abstract class WcfCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.WcfCmdletBase<IMonitor>
    {
        protected WcfCmdletBase() : base(Constants.Instance)
        {
        }


        protected override IMonitor CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // All twelve arguments pass through unchanged and in order, and a new client is
            // created on each call of this method.
            return new MonitorClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
