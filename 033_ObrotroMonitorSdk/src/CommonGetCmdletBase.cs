/*
 * Binds the shared generic get-cmdlet base to the IMonitor service contract. The constructor
 * passes the lazily built Monitor Constants singleton to the base, CreateProxy builds a
 * MonitorClient, and CommonGet hands each query to that client.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;


#pragma warning disable 1591
namespace Obrotro.Monitor.Sdk
{
    public abstract class CommonGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.CommonGetCmdletBase<IMonitor>
    {
        /// <summary>
        /// Reading Constants.Instance here builds the singleton on first use, which also adds the
        /// executing assembly's folder to the AssemblyResolver search path.
        /// </summary>
        protected CommonGetCmdletBase() : base(Constants.Instance)
        {
        }


        protected override IMonitor CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            return new MonitorClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // The out values come straight from the proxy; nothing is filtered or counted here.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
        
    }
}
