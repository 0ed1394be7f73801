using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.Sdk
{
    #region Enums

    
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ADIdentityNamingScheme", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public enum ADIdentityNamingScheme : int
    {
        
        [EnumMember()]
        None = 0,
        
        [EnumMember()]
        Alphabetic = 1,
        
        [EnumMember()]
        Numeric = 2,
    }
    
    
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ADIdentityRemoveAccountOption", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public enum ADIdentityRemoveAccountOption : int
    {
        [EnumMember()]
        None = 0,

        [EnumMember()]
        Delete = 1,

        [EnumMember()]
        Disable = 2,
    }
    
    
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ADIdentityState", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public enum ADIdentityState : int
    {
        [EnumMember()]
        Error = 0,

        [EnumMember()]
        Available = 1,
        
        [EnumMember()]
        InUse = 2,
        
        [EnumMember()]
        Tainted = 3,
    }
    #endregion
    
       
   
}
