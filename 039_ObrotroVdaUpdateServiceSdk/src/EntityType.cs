using System.Runtime.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler; 
 
namespace Obrotro.VdaUpdateService.Sdk
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EntityType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum EntityType
    {
        [EnumMember]
        Machine = 0,
        [EnumMember]
        Catalog = 1,
    }
}
