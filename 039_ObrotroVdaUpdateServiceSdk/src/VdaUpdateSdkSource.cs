namespace Obrotro.VdaUpdateService.Sdk {
    using System.Runtime.Serialization;
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParamInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class ParamInfo : object {
        
        private string ParamTypeField;
        
        private string ParameterDescriptionField;
        
        private System.Guid ParameterIdField;
        
        private string ParameterNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamType {
            get {
                return this.ParamTypeField;
            }
            set {
                this.ParamTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParameterDescription {
            get {
                return this.ParameterDescriptionField;
            }
            set {
                this.ParameterDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParameterId {
            get {
                return this.ParameterIdField;
            }
            set {
                this.ParameterIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParameterName {
            get {
                return this.ParameterNameField;
            }
            set {
                this.ParameterNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SdkObjectReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SessionSupport))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProvisioningType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Schedule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScheduleState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineSchedule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineScheduleState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Machine))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpgradeState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpgradeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Catalog))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatalogInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatalogScheduleInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatalogUpgrade))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VDAVersion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineUpgradeObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineScheduleObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatalogComponent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParamInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ParamInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FeatureInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FeatureInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SdkObjectReference[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VDAVersion[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatalogInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CatalogScheduleInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentSelection[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentSelection))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentParameter[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ComponentParameter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineObject[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineStatus[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineScheduleObject[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MachineUpgradeObject[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfirmVus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(object[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Guid[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version[]))]
    public class SdkObjectReference : object {
        
        private string NameField;
        
        private object UniqueIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public object UniqueId {
            get {
                return this.UniqueIdField;
            }
            set {
                this.UniqueIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ComponentSelection", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class ComponentSelection : object {
        
        private System.Guid ComponentIdField;
        
        private ComponentParameter[] ParametersField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ComponentId {
            get {
                return this.ComponentIdField;
            }
            set {
                this.ComponentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ComponentParameter[] Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ComponentParameter", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class ComponentParameter : object {
        
        private System.Guid ParameterIdField;
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParameterId {
            get {
                return this.ParameterIdField;
            }
            set {
                this.ParameterIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfirmVus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class ConfirmVus : object {
        
        private string CatalogNameField;
        
        private System.Guid CatalogUUIDField;
        
        private int CatalogUidField;
        
        private bool IsValidField;
        
        private string MessageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogName {
            get {
                return this.CatalogNameField;
            }
            set {
                this.CatalogNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CatalogUUID {
            get {
                return this.CatalogUUIDField;
            }
            set {
                this.CatalogUUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CatalogUid {
            get {
                return this.CatalogUidField;
            }
            set {
                this.CatalogUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid {
            get {
                return this.IsValidField;
            }
            set {
                this.IsValidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }
}

namespace Obrotro.VdaUpdateService.Sdk {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VdaUpdateServiceApiV1Client : IVdaUpdateServiceApiV1 {
        
        private Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IVdaUpdateServiceApiV1> conn;
        private Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log;
        private System.Collections.Generic.IDictionary<string,string> customHeaders;

        public void SetCustomHeaders(System.Collections.Generic.IDictionary<string,string> customHeaders) {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }
        
        public VdaUpdateServiceApiV1Client(string adminAddress, string endpointAddress, System.Nullable<Obrotro.Xaxd.Wcf.Client.Models.SdkBinding> adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Obrotro.Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.Nullable<System.ServiceModel.SecurityMode> securityMode) {
            this.conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IVdaUpdateServiceApiV1>.GetAdminConnection(adminAddress, endpointAddress,adminBinding, authType ,bearerToken,adminClientIP,traceParent,traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(System.Func<TResult> operation)
        {
            try {
                return conn.CallAndRetry<TResult>(operation);
            }
            catch {
                conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IVdaUpdateServiceApiV1>.RefreshWcf(conn,log);
                conn.SetCustomerHeaders(this.customHeaders);
                return conn.Call<TResult>(operation);
            }
        }
        
        public bool DummyOperation() {
            return this.CallAndRetry<bool>(delegate() {return conn.Proxy.DummyOperation();});
        }
    }
}
