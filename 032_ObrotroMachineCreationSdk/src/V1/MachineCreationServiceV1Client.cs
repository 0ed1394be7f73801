namespace Obrotro.MachineCreation.Sdk.V1 {
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MachineCreationServiceV1Client : IMachineCreationServiceV1
    {
        private AdminConnection<IMachineCreationServiceV1> conn;

        private IFmaLog log;

        private IDictionary<string, string> customHeaders;

        /// <summary>
        /// Set the dictionary of custom headers. If custom headers are updated after the service proxy is created, call this to update the headers.
        /// </summary>
        /// <param name="customHeaders">The dictionary of custom headers. They are key-value pairs added as headers when sending requests to the service.</param>
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        public MachineCreationServiceV1Client( 
                string adminAddress,
                string endpointAddress,
                SdkBinding? adminBinding,
                CmdletAuthType authType,
                string bearerToken,
                string adminClientIP,
                string traceParent,
                string traceState,
                IFmaLog log,
                string virtualSiteId,
                IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            this.conn = AdminConnection<IMachineCreationServiceV1>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }
        
        private TResult CallAndRetry<TResult>(System.Func<TResult> operation)
        {
            try
            {
                return this.conn.CallAndRetry<TResult>(operation);
            }
            catch
            {
                this.conn = AdminConnection<IMachineCreationServiceV1>.RefreshWcf(conn, log);
                this.conn.SetCustomerHeaders(customHeaders);
                return this.conn.Call<TResult>(operation);
            }
        }
        
        public Obrotro.MachineCreation.Sdk.V1.ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Obrotro.MachineCreation.Sdk.V1.ReturnRecord retVal = this.CallAndRetry(() => (this.conn.Proxy.ConfigureDBConnection(out statusTemp, databaseConnectionDetails)));
            status = statusTemp;
            return retVal;
        }
    }
}
