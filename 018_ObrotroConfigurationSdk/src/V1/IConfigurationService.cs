namespace Obrotro.Configuration.Sdk.V1
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Collections.Generic;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Configuration.Sdk.V1.IConfigurationService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IConfigurationService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationService/GetContractVersion", ReplyAction="http://tempuri.org/IConfigurationService/GetContractVersionResponse")]
        System.Version GetContractVersion(System.Guid serviceIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonWcf/CommonGet", ReplyAction="http://tempuri.org/ICommonWcf/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [OperationContractAttribute(Action="http://tempuri.org/ICommonWcf/ConfigureDBConnection", ReplyAction="http://tempuri.org/ICommonWcf/ConfigureDBConnectionResponse")]
        ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails);
    }
}
