using System;
using System.ServiceModel;
using System.CodeDom.Compiler; 
 
namespace Obrotro.VdaUpdateService.Sdk
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="Obrotro.VdaUpdateService.Sdk.IVdaUpdateServiceApiV1")]
    public interface IVdaUpdateServiceApiV1
    {
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceApi/DummyOperation", ReplyAction="http://tempuri.org/IVdaUpdateServiceApi/DummyOperationResponse")]
        bool DummyOperation();
    }
}
