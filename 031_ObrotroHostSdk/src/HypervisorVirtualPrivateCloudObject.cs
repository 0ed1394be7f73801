namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// A virtual private cloud in a hypervisor's inventory.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "HypervisorVirtualPrivateCloudObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorVirtualPrivateCloudObject : HypervisorObject
    {
    }
}
