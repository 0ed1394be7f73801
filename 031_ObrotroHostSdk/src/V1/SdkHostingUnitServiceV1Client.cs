using System;
using System.Collections.Generic;
using ObrotroSDK = Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Host.Sdk.V1
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SdkHostingUnitServiceV1Client : ISdkHostingUnitServiceV1
    {
        private ObrotroSDK.AdminConnection<ISdkHostingUnitServiceV1> conn;

        private IFmaLog log;

        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        public SdkHostingUnitServiceV1Client(string adminAddress, string endpointAddress, SdkBinding? adminBinding, ObrotroSDK.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            this.conn = ObrotroSDK.AdminConnection<ISdkHostingUnitServiceV1>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return this.conn.CallAndRetry(operation);
            }
            // retry once after after refreshing WCF
            catch (Exception)
            {
                this.conn = ObrotroSDK.AdminConnection<ISdkHostingUnitServiceV1>.RefreshWcf(this.conn, this.log);
                this.conn.SetCustomerHeaders(this.customHeaders);
                return this.conn.Call(operation);
            }
        }

        public ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails)
        {
            ObrotroSDK.ServiceStatus statusTemp = default(ObrotroSDK.ServiceStatus);
            var ret = this.CallAndRetry(() => this.conn.Proxy.ConfigureDBConnection(out statusTemp, databaseConnectionDetails));
            status = statusTemp;
            return ret;
        }
    }
}
