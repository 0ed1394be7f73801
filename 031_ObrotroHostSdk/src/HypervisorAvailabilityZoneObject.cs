namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// An availability zone in a hypervisor's inventory.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "HypervisorAvailabilityZoneObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorAvailabilityZoneObject : HypervisorObject
    {
    }
}
