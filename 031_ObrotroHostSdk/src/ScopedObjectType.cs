namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Kind of object in a scope that Get-HypScopedObject returns: the hosting service scopes its
    /// hypervisor connections.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "ScopedObjectType", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public enum ScopedObjectType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnection
    }
}
