using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.ServiceModel;
using ServiceStatus = Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus;


namespace Obrotro.Host.Sdk.V1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "Obrotro.Host.Sdk.V1.ISdkHostingUnitServiceV1")]
    public interface ISdkHostingUnitServiceV1 {

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ICommonWcf/ConfigureDBConnection", ReplyAction = "http://tempuri.org/ICommonWcf/ConfigureDBConnectionResponse")]
        Obrotro.Host.Sdk.V1.ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails);
    }
}
