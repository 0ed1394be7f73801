using System.Runtime.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler; 
 
namespace Obrotro.VdaUpdateService.Sdk
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ComponentType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public enum ComponentType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        VDA = 1,
        [EnumMember]
        VUS = 2,
        [EnumMember]
        AppV = 3,
        [EnumMember]
        McsIo = 4,
        [EnumMember]
        Mps = 5,
        [EnumMember]
        RendezvousV2 = 6,
        [EnumMember]
        SupportabilityTools = 7,
        [EnumMember]
        Upl = 8,
        [EnumMember]
        Upm = 9,
        [EnumMember]
        UpmVdaPlugin = 10,
    }
}
