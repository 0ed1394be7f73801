namespace Obrotro.Monitor.Sdk {
    /// <summary>
    ///The alert target type.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConditionTargetType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.Inte" +
        "rfaces")]
    public enum ConditionTargetType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Site = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Controller = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesktopGroup = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Catalog = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RdsWorker = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vdi = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 7,
    }
}
