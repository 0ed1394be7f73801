namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Storage kind sent to the service with a hosting unit storage path: the cmdlets send
    /// NonPersonal (0) for OS disk storage and Personal (1) for personal vDisk storage.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "StorageType", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public enum StorageType
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonPersonal = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Personal = 1
    }
}
