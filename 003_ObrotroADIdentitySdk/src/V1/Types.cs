using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.ADIdentity.Sdk.V1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ReturnRecord", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReturnRecord
    {

        private string[] FormatItemsField;

        private System.Collections.Generic.Dictionary<string, string> OtherDataField;

        private string ReturnTypeField;

        private string ReturnValueField;

        public static Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConvertToV2(ReturnRecord returnRecord)
        {
            return new Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord()
            {
                ReturnType = returnRecord.ReturnType.Replace("Obrotro.XDInterServiceTypes.", "Obrotro.Fma.Sdk.ServiceCore."),
                ReturnValue = returnRecord.ReturnValue,
                FormatItems = returnRecord.FormatItems,
                OtherData = returnRecord.OtherData
            };
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FormatItems
        {
            get
            {
                return this.FormatItemsField;
            }
            set
            {
                this.FormatItemsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> OtherData
        {
            get
            {
                return this.OtherDataField;
            }
            set
            {
                this.OtherDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnType
        {
            get
            {
                return this.ReturnTypeField;
            }
            set
            {
                this.ReturnTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                this.ReturnValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SdkADIdentityServiceV1Client : ISdkADIdentityServiceV1
    {

        private AdminConnection<ISdkADIdentityServiceV1> conn;
        private Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log;
        private System.Collections.Generic.IDictionary<string, string> customHeaders;
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }
        public SdkADIdentityServiceV1Client(string adminAddress, string endpointAddress, Obrotro.Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            this.conn = AdminConnection<ISdkADIdentityServiceV1>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }
        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry<TResult>(operation);
            }
            catch
            {
                conn = AdminConnection<ISdkADIdentityServiceV1>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public Obrotro.ADIdentity.Sdk.V1.ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Obrotro.ADIdentity.Sdk.V1.ReturnRecord returnRecord = CallAndRetry(() => conn.Proxy.ConfigureDBConnection(out statusTemp, databaseConnectionDetails));
            status = statusTemp;
            return returnRecord;
        }
    }
}
