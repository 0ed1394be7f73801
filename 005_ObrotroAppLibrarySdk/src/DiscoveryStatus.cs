using System.Runtime.Serialization;

namespace Obrotro.AppLibrary.Sdk
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.VirtApp.Vda.Common", Name = "DiscoveryStatus")]
    public enum DiscoveryStatus
    {
        [EnumMember]
        Pending,
        [EnumMember]
        Failed,
        [EnumMember]
        Discovering,
        [EnumMember]
        FinishedWithDataWaiting,
        [EnumMember]
        Reporting,
        [EnumMember]
        Importing,
        [EnumMember]
        Finished
    }
}
