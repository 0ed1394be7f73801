using System;
using System.Runtime.Serialization;

namespace Obrotro.AppLibrary.Sdk
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel", Name = "AppDataRequests")]
    [Flags]
    public enum AppDataRequests
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        GetFileTypeAssociations = 1,
    }
}
