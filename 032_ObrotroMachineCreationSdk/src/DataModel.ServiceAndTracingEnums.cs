namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// How the machines of a provisioning scheme are provisioned; sent to the service by name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvisioningSchemeType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public enum ProvisioningSchemeType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MCS = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVS = 1,
    }

    /// <summary>
    /// Session support of the VDA an image definition is for; sent to the service by name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="VDASessionSupport", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public enum VDASessionSupport
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleSession = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiSession = 1,
    }

    /// <summary>
    /// Which disks of the VMs Move-ProvVMDisk moves; sent to the service by name.
    /// </summary>
    public enum DiskMovingType
    {
        All = 0,
        OS = 1,
        Identity = 2,
    }

    /// <summary>
    /// Kind of object in a scope that Get-ProvScopedObject returns: the service scopes its
    /// provisioning schemes.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ScopedObjectType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public enum ScopedObjectType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvisioningScheme = 0,
    }

    /// <summary>
    /// Part of the program a trace line comes from.
    /// </summary>
    public enum TracingSpace
    {
        Cmdlet,
    }

    /// <summary>
    /// Point in a method a trace line is written at.
    /// </summary>
    public enum ProgramState
    {
        Enter,
        Exit,
    }
}
