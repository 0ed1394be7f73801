namespace Obrotro.MachineCreation.Sdk.V1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.MachineCreation.Sdk.V1.IMachineCreationServiceV1")]
    public interface IMachineCreationServiceV1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonWcf/ConfigureDBConnection", ReplyAction="http://tempuri.org/ICommonWcf/ConfigureDBConnectionResponse"
)]
        Obrotro.MachineCreation.Sdk.V1.ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails);
    }
}
