using System.ServiceModel;

namespace Obrotro.ADIdentity.Sdk.V1
{
    /// <summary>
    /// The V1 contract Set-AcctDBConnection falls back to (at Obrotro/ADIdentityService) to configure the
    /// database connection; same shape as the other snap-ins' V1 contracts.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "Obrotro.ADIdentity.Sdk.V1.ISdkADIdentityServiceV1")]
    public interface ISdkADIdentityServiceV1
    {
        [OperationContract(Action = "http://tempuri.org/ICommonWcf/ConfigureDBConnection", ReplyAction = "http://tempuri.org/ICommonWcf/ConfigureDBConnectionResponse")]
        Obrotro.ADIdentity.Sdk.V1.ReturnRecord ConfigureDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string databaseConnectionDetails);
    }
}
