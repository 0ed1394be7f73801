/*
 * Binds the shared property-filtering get-cmdlet base to IMonitor. The constructor passes the
 * Monitor Constants singleton, CreateProxy returns a MonitorClient built from the caller's
 * connection settings, and CommonGet forwards each paged query to the proxy.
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
    public abstract class PropertyFilteringGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.PropertyFilteringGetCmdletBase<IMonitor>
    {
        /// <summary>
        /// First access to Constants.Instance builds it lazily and adds this assembly's folder to
        /// the AssemblyResolver search path.
        /// </summary>
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance)
        {
        }


        protected override IMonitor CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            return new MonitorClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // The property list, skip and maximum count go to the service untouched, and the total
            // count and records come back through the proxy's out values.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
        
    }
}
