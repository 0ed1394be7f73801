namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Base of the configuration objects Get-HypConfigurationObjectForItem returns for an inventory item.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "ItemConfigurationObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VmSnapshotConfigurationObject))]
    public class ItemConfigurationObject
    {
    }

    /// <summary>
    /// The configuration of a VM snapshot together with its disks.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "VmSnapshotDisksConfigurationObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class VmSnapshotDisksConfigurationObject : VmSnapshotConfigurationObject
    {
    }
}
