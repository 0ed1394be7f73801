namespace Obrotro.Host.Sdk
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Gets or sets the hypervisor connection type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConnectionType", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public enum ConnectionType
    {
        [EnumMember]
        XenServer = 0,

        [EnumMember]
        SCVMM,

        [EnumMember]
        VCenter,

        [EnumMember]
        Custom,

        [EnumMember]
        AWS,

        [EnumMember]
        CloudPlatform,

        [EnumMember]
        Unsupported,

        [EnumMember]
        WakeOnLAN
    }
}
