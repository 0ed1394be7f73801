namespace Obrotro.Configuration.Sdk.V1
{
    using XaxdAuthentication = Obrotro.Xaxd.Authentication.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel; 
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfigurationServiceClient : IConfigurationService
    {
        private Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<V1.IConfigurationService> conn;
        private Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log;
        /// <summary>
        /// Save the headers that were set
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> customHeaders;

        /// <summary>
        /// Sets custom headers to be used in all future calls
        /// </summary>
        /// <param name="customHeaders">Headers to send with each call</param>
        public void SetCustomHeaders(System.Collections.Generic.IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public ConfigurationServiceClient(string adminAddress, string endpointAddress, Nullable<Xaxd.Wcf.Client.Models.SdkBinding> adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, XaxdAuthentication.IAuthenticationProfile authenticationProfile, Nullable<SecurityMode> securityMode)
        {
            this.conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IConfigurationService>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }
        
        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return this.conn.CallAndRetry(operation);
            }
            catch
            {
                this.conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IConfigurationService>.RefreshWcf(this.conn, this.log);
                this.conn.SetCustomerHeaders(this.customHeaders);
                return this.conn.Call(operation);
            }
        }
        
        /// <remarks/>
        public Version GetContractVersion(Guid serviceIdentifier)
        {
            return this.CallAndRetry<Version>(() => 
            {
                return conn.Proxy.GetContractVersion(serviceIdentifier);
            });
        }
        
        /// <remarks/>
        public ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            int totalAvailableResultCountTemp = default(int);
            object[] recordsTemp = default(object[]);
            ReturnRecord retVal = this.CallAndRetry<ReturnRecord>(() => 
            {
                return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, skip, maximumResultCount, returnTotalAvailableResultCount);
            });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public ReturnRecord ConfigureDBConnection(out Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails)
        {
            Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Fma.Sdk.CommonCmdlets.ServiceStatus);
            ReturnRecord retVal = this.CallAndRetry<ReturnRecord>(() => 
            {
                return conn.Proxy.ConfigureDBConnection(out statusTemp, databaseConnectionDetails);
            });
            status = statusTemp;
            return retVal;
        }
    }
}
