using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Monitor.Sdk
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class MonitorDataClient : IMonitorData
    {
        private AdminConnection<IMonitorData> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public MonitorDataClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            conn = AdminConnection<IMonitorData>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch
            {
                conn = AdminConnection<IMonitorData>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public bool CheckODataApiStatus()
        {
            return CallAndRetry(() => conn.Proxy.CheckODataApiStatus());
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class MonitorInterServiceDataClient : IMonitorInterServiceData
    {
        private AdminConnection<IMonitorInterServiceData> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public MonitorInterServiceDataClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            conn = AdminConnection<IMonitorInterServiceData>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch
            {
                conn = AdminConnection<IMonitorInterServiceData>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public bool CheckODataSdkApiStatus()
        {
            return CallAndRetry(() => conn.Proxy.CheckODataSdkApiStatus());
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class MonitorPeerApiClient : IMonitorPeerApi
    {
        private AdminConnection<IMonitorPeerApi> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public MonitorPeerApiClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            conn = AdminConnection<IMonitorPeerApi>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch
            {
                conn = AdminConnection<IMonitorPeerApi>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public int UpdateConfigurationSettings()
        {
            return CallAndRetry(() => conn.Proxy.UpdateConfigurationSettings());
        }
    }
}
